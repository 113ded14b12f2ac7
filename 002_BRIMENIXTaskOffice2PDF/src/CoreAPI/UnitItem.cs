namespace BRIMENIX.Task.Office2PDF.CoreAPI
{
    /// <summary>
    /// A paper unit as the drawing program numbers it: 8 for millimetres, 11 for inches.
    /// </summary>
    public class UnitItem
    {
        public int unit_index;

        public UnitItem(int unit_index)
        {
            this.unit_index = unit_index;
        }

        public override string ToString()
        {
            if (unit_index == 8)
                return "MM";
            if (unit_index == 11)
                return "Inches";
            return unit_index.ToString();
        }
    }
}
