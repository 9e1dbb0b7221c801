/*
 * One sale price for a medicine ID under a price code.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 中药售价
    /// </summary>
    public class MdcChsPrice
    {
        public string ChsMdcID { get; set; }
        public string PriceCode { get; set; }
        public float PriceValue { get; set; }
    }
}
