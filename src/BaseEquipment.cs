/*
 * Holds the image, equipment type and name list of one base equipment kind; the constructor keeps
 * the caller's list reference, so later edits to that list show in Names.
 */
using System;
using System.Collections.Generic;

namespace OCD
{
    public class BaseEquipment
    {
        #region Fields
        public List<string> Names;
        public Sprite Image;
        public EquipmentType Type;

        #endregion
        #region Initialization

        public BaseEquipment(Sprite newImage, EquipmentType newType, List<string> newNames)
        {
            Image = newImage;
            Type = newType;
            Names = newNames;
        }

        #endregion
    }
}
