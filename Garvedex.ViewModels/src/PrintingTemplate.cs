using System;
using System.Collections.Generic;

namespace Garvedex.ViewModels
{
    public class PrintingTemplate : ICloneable
    {
        /// <summary>
        /// Rows starts as an empty list so callers can add elements right away.
        /// </summary>
        public PrintingTemplate(string _name, int _id)
        {
            Name = _name;
            ID = _id;
            Rows = new List<PrintingElement>();
        }

        /// <summary>
        /// This constructor leaves Rows null and ID zero, so Rows must be assigned or ClearValues
        /// called before Clone or any use of Rows.
        /// </summary>
        public PrintingTemplate(string _name, double _x, double _y, int _rotation, int _width, int _height)
        {
            Name = _name;
            LabelHeight = _height;
            LabelWidth = _width;
            XOffset = _x;
            YOffset = _y;
            Rotation = _rotation;
        }
       
        public int ID { get; set; }
        public string Name { get; set; }
        public int LabelHeight { get; set; }
        public int LabelWidth { get; set; }
        public List<PrintingElement> Rows { get; set; }

        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public int Rotation { get; set; }

        public bool CanBeDeleted { get; set; }
        public int LabelType { get; internal set; }

        /// <summary>
        /// Resets only the rows, offsets and rotation; Name, ID and label size are kept.
        /// </summary>
        public void ClearValues()
        {
            Rows = new List<PrintingElement>();
            XOffset = 0;
            YOffset = 0;
            Rotation = 0;
        }

        /// <summary>
        /// MemberwiseClone copies every property; Rows then gets its own list, so adding or
        /// removing rows on the copy leaves the source unchanged, but both lists hold the same
        /// PrintingElement objects.
        /// </summary>
        public object Clone()
        {
            object myCloneObj = MemberwiseClone();
            (myCloneObj as PrintingTemplate).Rows = new List<PrintingElement>(this.Rows);
            return myCloneObj;
        }
    }

    public class PrintingElement
    {
        /// <summary>
        /// LabelType stays 0 with this overload.
        /// </summary>
        public PrintingElement(bool _checked, string _name, string _nameDE, int _id, int _place)
        {
            ElementID = _id;
            IsChecked = _checked;
            Name = _name;
            Name_DE = _nameDE;
            PlaceInRow = _place;
            // The display name is chosen once here: only a current culture of exactly "de-DE"
            // (e.g. not "de-AT") picks the German name, and later changes to Name, Name_DE or the
            // culture do not update it.
            NameToDisplay = System.Globalization.CultureInfo.CurrentCulture.ToString().ToLower() == "de-de" ? _nameDE : _name;
        }
        public PrintingElement(bool _checked, string _name, string _nameDE, int _id, int _place, int _type)
        {
            ElementID = _id;
            IsChecked = _checked;
            Name = _name;
            Name_DE = _nameDE;
            PlaceInRow = _place;
            LabelType = _type;
            NameToDisplay = System.Globalization.CultureInfo.CurrentCulture.ToString().ToLower() == "de-de" ? _nameDE : _name;
        }
        public int ElementID { get; set; }
        public int LabelType { get; set; }
        public bool IsChecked { get; set; }
        public string Name { get; set; }
        public string Name_DE { get; set; }
        public int PlaceInRow { get; set; }
        public string NameToDisplay { get; set; }
    }
}
