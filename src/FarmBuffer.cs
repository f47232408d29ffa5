/*
 * Pairs one FarmSubtype with a long amount; the empty constructor leaves both at their defaults.
 */
using System;

namespace OCD
{
    public class FarmBuffer
    {
        public FarmSubtype Type;

        public long Amount;

        public FarmBuffer()
        {
        }

        public FarmBuffer(FarmSubtype newType, long newAmount)
        {
            this.Type = newType;
            this.Amount = newAmount;
        }
    }
}
