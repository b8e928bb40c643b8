// 场景构建器（SceneBuilder）在界面脚本上查找的功能接口；各界面实现 I… 名称，即被这些查找找到
namespace InterfaceClass
{
    /// <summary>
    /// 可按名称保存文件的界面
    /// </summary>
    public interface FileSaveTarget
    {
        /// <summary>
        /// Both properties are read-write, so an implementer must accept assignment as well as
        /// reads.
        /// </summary>
        string typeStr { get; set; }
        string spriteStr { get; set; }
        void SaveFileAs(string fileName);
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    public interface ClickRelay
    {
        void OnBackButtonClicked();
    }

    /// <summary>
    /// h：构建完成后调用一次；i：计算按钮
    /// </summary>
    public interface RefreshComponent
    {
        void OnSceneBuilt();
        void OnCalculateClicked();
    }

    /// <summary>
    /// 切换按钮
    /// </summary>
    public interface SpriteButton
    {
        void OnToggleViewClicked();
    }

    public interface ActionTrigger
    {
        void OnActionButtonClicked();
    }

    public interface AutoSaveHandler
    {
        bool isAutoFileExist { get; }
        void OnAutoFileConfirmed();
        void OnAutoFileCancelled();
    }

    /// <summary>
    /// 标记：场景XML给出帮助图片时显示帮助页
    /// </summary>
    public interface HelpImageSource
    {
    }

    /// <summary>
    /// 标记：设置按钮打开弹出菜单
    /// </summary>
    public interface PanelToggleMarker
    {
    }

    /// <summary>
    /// ISaveable and the other I-named interfaces below add no members of their own. Each only
    /// extends one base interface, so implementing it makes a type match the lookups for that base.
    /// </summary>
    public interface ISaveable : FileSaveTarget
    {
    }

    public interface ISaveable2 : HelpImageSource
    {
    }

    /// <summary>
    /// ISaveable3 and IPersistable both extend PanelToggleMarker, so either one gives a type the
    /// same marker.
    /// </summary>
    public interface ISaveable3 : PanelToggleMarker
    {
    }

    public interface IPersistable : PanelToggleMarker
    {
    }

    public interface IResettable : RefreshComponent
    {
    }

    public interface IModeSwitchable : ClickRelay
    {
    }

    public interface IClickable : SpriteButton
    {
    }

    /// <summary>
    /// The members take the default values 0, 1 and 2 in this order, so any int cast to ViewMode
    /// depends on that order.
    /// </summary>
    public enum ViewMode
    {
        InputData,
        BigResultOutput,
        SimpleResultOutput
    }

    /// <summary>
    /// 图片尺寸种类
    /// </summary>
    public enum GameResources
    {
        /// <summary>
        /// Default numbering runs from GameImage1=0 to HelpImage=3, so inserting a member shifts
        /// every later value.
        /// </summary>
        GameImage1,
        GameImage2,
        GameImage3,
        HelpImage
    }
}
