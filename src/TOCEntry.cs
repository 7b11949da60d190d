using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Linq;

namespace MiviNia
{
    /// <summary>
    /// One entry of the table of contents: a view over its "slide" or "bookmark" element, so that
    /// edits land in the XML that is saved.
    /// </summary>
    public class TOCEntry
    {
        public readonly XElement data;

        public TOCEntry(XElement data)
        {
            this.data = data;
        }

        public string Type
        {
            get { return data.Name.LocalName; }
        }

        public string Name
        {
            get { return (string)data.Attribute("name"); }
            set { data.SetAttributeValue("name", value); }
        }

        public TimeSpan Start
        {
            get { return TimeSpan.Parse((string)data.Attribute("start"), CultureInfo.InvariantCulture); }
            set { data.SetAttributeValue("start", value.ToString()); }
        }

        public TimeSpan Duration
        {
            get { return TimeSpan.Parse((string)data.Attribute("duration"), CultureInfo.InvariantCulture); }
            set { data.SetAttributeValue("duration", value.ToString()); }
        }
    }

    public class ListBox2 : ListBox
    {
    }
}
