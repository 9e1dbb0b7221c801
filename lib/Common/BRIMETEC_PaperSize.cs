namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 报表纸张
    /// </summary>
    public enum BRIMETEC_PaperSize
    {
        A4
    }
}
