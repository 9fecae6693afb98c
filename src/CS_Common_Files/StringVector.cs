namespace DRADAVAN
{
    public class StringVector
    {
        // This is a vector of strings, that has a fixed number of element.
        // - theVectorLength is the number of elements in the string vector/list.
        private string[] m_StringVector;
        public StringVector(int theVectorLength)
        {
            m_StringVector = new string[theVectorLength];
        }
        /// <summary>
        /// Copies the items into a new array, so later changes to the caller's array do not affect
        /// the vector.
        /// </summary>
        public StringVector(params string[] theItems)
        {
            m_StringVector = new string[theItems.Length];
            for( int k = 0; k <= theItems.GetUpperBound(0); k++ )
                m_StringVector[k] = theItems[k];
        }
        public string[] Vector { get => m_StringVector; set => m_StringVector = value; }
        /// <summary>
        /// Items "a" and "b" give "{[0]=a,[1]=b}"; null elements print as empty.
        /// </summary>
        public override string ToString()
        {
            string wrk = "";
            wrk += "{";
            for( int k = 0; k <= m_StringVector.GetUpperBound(0); k++ )
            {
                if (k > 0)
                    wrk += ",";
                wrk += string.Format("[{0}]={1}", k, m_StringVector[k]);
            }
            wrk += "}";
            return wrk;
        }
    }
}
