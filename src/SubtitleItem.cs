using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace MiviNia
{
    /// <summary>
    /// One subtitle: a view over its "t" element. The base-language text is the "__" child, and
    /// each translation is a child named by its language code.
    /// </summary>
    public class SubtitleItem : IComparable<SubtitleItem>
    {
        public readonly XElement data;

        public SubtitleItem() : this(new XElement("t"))
        {
        }

        public SubtitleItem(XElement data)
        {
            this.data = data;
        }

        public TimeSpan Start
        {
            get { return TimeSpan.Parse((string)data.Attribute("start"), CultureInfo.InvariantCulture); }
            set { data.SetAttributeValue("start", value.ToString()); }
        }

        public TimeSpan End
        {
            get { return TimeSpan.Parse((string)data.Attribute("end"), CultureInfo.InvariantCulture); }
            set { data.SetAttributeValue("end", value.ToString()); }
        }

        public string Text
        {
            get { return this["__"]; }
            set { this["__"] = value; }
        }

        /// <summary>The text in language <paramref name="lang"/>, or null when it has none.</summary>
        public string this[string lang]
        {
            get { return (string)data.Element(lang); }
            set { data.SetElementValue(lang, value); }
        }

        public int CompareTo(SubtitleItem other)
        {
            return Start.CompareTo(other.Start);
        }

        public override string ToString()
        {
            return Start + " - " + End + ": " + Text;
        }
    }

    public class SubtitleItems : BindingList<SubtitleItem>
    {
        public void AddRange(IEnumerable<SubtitleItem> items)
        {
            foreach (SubtitleItem item in items)
                Add(item);
        }

        /// <summary>Orders the items by start, keeping the order of equal starts, then resets the bound lists once.</summary>
        public void Sort()
        {
            SubtitleItem[] sorted = this.OrderBy(x => x).ToArray();
            for (int i = 0; i < sorted.Length; i++)
                Items[i] = sorted[i];
            ResetBindings();
        }
    }
}
