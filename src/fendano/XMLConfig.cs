/*
 * Writes a fixed default filter list to Filter.xml next to the executable. Each construction of
 * XMLConfig builds FilterSet entries through AddFilter and writes each one's Name, Label and Tip
 * as child elements under a FilterSet root.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace fendano
{
    class XMLConfig
    {
        static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Filter.xml");

        public XMLConfig()
        {
            // Opening the writer replaces any existing Filter.xml, so settings saved there earlier
            // are lost whenever an XMLConfig is created.
            XmlTextWriter Writer = new XmlTextWriter(FileName, Encoding.UTF8);
            Writer.Formatting = Formatting.Indented;
            Writer.WriteStartDocument(false);
            Writer.WriteComment("过滤设置配置");
            Writer.WriteStartElement("FilterSet");
            List<FilterSet> Sets = new List<FilterSet>();
            Sets.Add(AddFilter("全民反黄","quan_min_fan_huang",true,""));
            Sets.Add(AddFilter("新浪博客模式", "sina_blog_mode", false, "生生世世"));
            foreach (FilterSet set in Sets)
            {
                Writer.WriteStartElement("Filter");
                Writer.WriteElementString("Name", set.Name);
                Writer.WriteElementString("Label", set.Label);
                Writer.WriteElementString("Tip", set.Tip);
            }
            Writer.WriteEndElement();
            Writer.WriteEndElement();
            Writer.Flush();
            Writer.Close();
        }

        /// <summary>
        /// A small factory that fills a FilterSet from its four arguments, so that each default
        /// entry fits on one line.
        /// </summary>
        static FilterSet AddFilter(string Name,string Label,bool Checked,string Tip)
        {
            FilterSet set = new FilterSet();
            set.Name = Name;
            set.Label = Label;
            set.Checked = Checked;
            set.Tip = Tip;
            return set;
        }


    }


    class FilterSet
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Checked { get; set; }
        public string Tip { get; set; }
    }
}
