namespace MelroVik
{
    /// <summary>
    /// 宿主（Word）加载插件时使用的部分：Word 应用程序、任务窗格集合、启动事件与功能区
    /// </summary>
    public partial class ThisAddIn
    {
        internal Microsoft.Office.Interop.Word.Application Application;
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;

        public event System.EventHandler Startup;

        /// <summary>
        /// 宿主加载插件时调用：交入 Word 应用程序与任务窗格集合，并引发 Startup
        /// </summary>
        public void Initialize(Microsoft.Office.Interop.Word.Application application, Microsoft.Office.Tools.CustomTaskPaneCollection customTaskPanes)
        {
            Globals.ThisAddIn = this;
            this.Application = application;
            this.CustomTaskPanes = customTaskPanes;
            this.InternalStartup();
            if (this.Startup != null)
            {
                this.Startup(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// 宿主创建插件的功能区
        /// </summary>
        public Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            Globals.Ribbons = new ThisRibbonCollection(new Ribbon1());
            return new Microsoft.Office.Tools.Ribbon.RibbonBase[] { Globals.Ribbons.Ribbon1 };
        }
    }

    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static ThisRibbonCollection Ribbons { get; set; }
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(params Microsoft.Office.Tools.Ribbon.RibbonBase[] ribbons)
            : base(ribbons)
        {
        }
    }
}
