using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADAVAN
{
    /// <summary>
    /// Keys are compared as exact, case-sensitive strings.
    /// </summary>
    public class TallyTable : System.Collections.DictionaryBase
    {
        //Default constructor
        public TallyTable()
        {
        }

        //Define the Indexer
        public TallyItem this[string theKey]
        {
            // A missing key returns null rather than throwing.
            get { return((TallyItem) Dictionary[theKey]); }
            set { Dictionary[theKey] = value; }
        }

        //Implement the IDictionary interface
        public System.Collections.ICollection Keys
        {
            get { return(Dictionary.Keys); }
        }

        //Implement the IDictionary interface
        // .. not fully implemented but ...
        public void Add(string theKey, TallyItem theTallyItem)
        {
            // A duplicate key throws ArgumentException; AddTally merges instead.
            Dictionary.Add(theKey, theTallyItem);
        }

        //Implement the IDictionary interface
        public void Remove(string theKey)
        {
            Dictionary.Remove(theKey);
        }

        // AddTally
        //  --  either add a new tally item, or increase the count for an existing one.
        public void AddTally( string theKey, TallyItem theTallyItem )
        {
            // The first item is copied so later changes to the caller's object do not alter the
            // table; later items add their span and raise Count by one, ignoring their own Count.
            if( Dictionary.Contains(theKey))
            {
                TallyItem wrkTallyItem = (TallyItem)Dictionary[theKey];
                wrkTallyItem.Add(theTallyItem);
            }
            else
            {
                TallyItem wrkTallyItem = new TallyItem(theTallyItem.Span, theTallyItem.Count);
                this.Add(theKey, wrkTallyItem);
            }
        }
    }
}
