/*
 * Describes one data field (description, mandatory flag, data type and content), and Clone copies
 * all four into a new instance, keeping null strings null.
 */
using System;

namespace NordeRo.GlobalBooker.Models {
    public class DataField : ICloneable {
        public string Description { get; set; }
        public Boolean IsMandatory { get; set; }
        public PlaceTagDataType DataType { get; set; }
        public string FieldContent { get; set; }

        public object Clone() {
            DataField df = new DataField();
            df.Description = Description?.Clone() as string;
            df.IsMandatory = IsMandatory;
            df.DataType = DataType;
            df.FieldContent = FieldContent?.Clone() as string;
            return df;
        }
    }
}
