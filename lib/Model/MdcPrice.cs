/*
 * One sale price for a barcode under a price code.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 西药售价
    /// </summary>
    public class MdcPrice
    {
        public string BarCode { get; set; }
        public string PriceCode { get; set; }
        public float PriceValue { get; set; }
    }
}
