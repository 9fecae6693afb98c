using System;

namespace DRADAVAN
{
    public class TallyItem
    {
        // Timespan -- the accumulated time for this item
        private TimeSpan m_TimeSpan = new TimeSpan();
        public TimeSpan Span { get => m_TimeSpan; set => m_TimeSpan = value; }

        // Count - the number of instances of this tally item
        private int m_Count = 0;
        public int Count { get => m_Count; set => m_Count = value; }

        public TallyItem( TimeSpan theTimespan = new TimeSpan(), int theCount = 1)
        {
            m_TimeSpan = theTimespan;
            m_Count = theCount;
        }

        // Add(+1)
        public void Add( TallyItem theTallyItem)
        {
            // Sums the spans but always raises Count by one, whatever theTallyItem.Count holds: 3
            // plus an item counting 5 gives 4.
            m_TimeSpan += theTallyItem.m_TimeSpan;
            m_Count++;
        }

        // ToString()
        public override string ToString()
        {
            // Span prints as total hours with fractions: 90 minutes gives 1.5.
            string wrk = string.Format("Span={0}, Count={1}", m_TimeSpan.TotalHours, m_Count);
            return wrk;
        }
    }
}
