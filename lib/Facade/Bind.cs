/*
 * Code and name pair that CommonFCD builds from dictionary rows and ComboxChsCode lists.
 */
namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 代码与名称，供下拉列表显示
    /// </summary>
    public class Bind
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
