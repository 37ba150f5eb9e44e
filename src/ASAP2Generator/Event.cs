/*
 * Holds a DAQ event's names, number, period and sample rate as plain settable values with no
 * checks. It is marked Serializable, so objects that contain it can be serialized as long as every
 * field stays a serializable type.
 */
using System;

namespace ASAP2Generator
{
    /// <summary>
    /// A DAQ event channel of the CCP or XCP interface data.
    /// </summary>
    [Serializable]
    public class Event
    {
        private string eventName;
        private string shortName;
        private int eventNumber;
        private int period;
        private int sampleRate;

        public string EventName
        {
            get { return eventName; }
            set { eventName = value; }
        }

        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        public int EventNumber
        {
            get { return eventNumber; }
            set { eventNumber = value; }
        }

        public int Period
        {
            get { return period; }
            set { period = value; }
        }

        public int SampleRate
        {
            get { return sampleRate; }
            set { sampleRate = value; }
        }
    }
}
