namespace BRIMENIX.Task.Office2PDF.CoreAPI
{
    /// <summary>
    /// A standard paper size, shown as for example "ISO A4 297 x 210 MM".
    /// </summary>
    public class StandartItem
    {
        public string name;
        public int unit_index;
        public double width;
        public double height;

        public StandartItem(string name, int unit_index, double width, double height)
        {
            this.name = name;
            this.unit_index = unit_index;
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} x {2} {3}", name, width, height, new UnitItem(unit_index));
        }
    }
}
