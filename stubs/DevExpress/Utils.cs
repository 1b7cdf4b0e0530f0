// Stand-in for DevExpress.Utils (the XtraReports renderer is not served): only the members the reports use.
namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}
