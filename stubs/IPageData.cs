// Stand-in for VagabondK.App.IPageData, which NuGet does not serve here: nothing in the library calls a member of it.
namespace VagabondK.App
{
    /// <summary>
    /// 페이지 데이터.
    /// </summary>
    public interface IPageData
    {
    }
}
