namespace OCD
{
    /// <summary>
    /// puts a delay on a sound effect
    /// </summary>
    public class DelayedSound
    {
        public string sound;
        public int delay;

        /// <summary>
        /// delayTime is stored as given; its unit is not set here.
        /// </summary>
        public DelayedSound(string soundName, int delayTime)
        {
            this.sound = soundName;
            this.delay = delayTime;
        }
    }
}
