// 替身（stand-in）：VSTO 运行时的 Microsoft.Office.Tools.Ribbon 中插件调用的成员。
// 功能区只保存选项卡、组、按钮及其状态；宿主（stubs/WordHost）显示它们，并以 PerformLoad、PerformClick 引发事件。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType { Custom = 0, Office = 1 }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    /// <summary>
    /// Here the event arguments are empty classes; in VSTO, RibbonControlEventArgs and
    /// RibbonUIEventArgs are interfaces that expose the raising control and the ribbon UI, so a
    /// handler that reads those members has nothing to read in this stub.
    /// </summary>
    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    /// <summary>
    /// 选项卡与组共有的名称、标签与布局调用（布局由宿主完成，这里不做任何事）
    /// </summary>
    public abstract class RibbonContainer
    {
        public string Label { get; set; }
        public string Name { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonTab : RibbonContainer
    {
        private readonly RibbonControlId controlId = new RibbonControlId();
        private readonly List<RibbonGroup> groups = new List<RibbonGroup>();

        internal RibbonTab()
        {
            Visible = true;
        }

        public RibbonControlId ControlId { get { return controlId; } }
        public List<RibbonGroup> Groups { get { return groups; } }
        public bool Visible { get; set; }
    }

    public class RibbonGroup : RibbonContainer
    {
        private readonly List<RibbonButton> items = new List<RibbonButton>();

        internal RibbonGroup()
        {
        }

        /// <summary>
        /// Only RibbonButton items fit here, whereas VSTO's RibbonGroup.Items is a list of
        /// RibbonControl that also takes other control types.
        /// </summary>
        public List<RibbonButton> Items { get { return items; } }
    }

    public class RibbonButton
    {
        internal RibbonButton()
        {
            Enabled = true;
        }

        public RibbonControlSize ControlSize { get; set; }
        public Image Image { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public bool ShowImage { get; set; }
        public bool Enabled { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>
        /// 宿主在用户点击按钮时调用；与 Office 相同，禁用的按钮不响应
        /// </summary>
        public void PerformClick()
        {
            if (Enabled && Click != null)
            {
                Click(this, new RibbonControlEventArgs());
            }
        }
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab()
        {
            return new RibbonTab();
        }

        public RibbonGroup CreateRibbonGroup()
        {
            return new RibbonGroup();
        }

        public RibbonButton CreateRibbonButton()
        {
            return new RibbonButton();
        }
    }

    public class RibbonBase : IDisposable
    {
        private readonly RibbonFactory factory = new RibbonFactory();
        private readonly List<RibbonTab> tabs = new List<RibbonTab>();

        public RibbonFactory Factory { get { return factory; } }
        public List<RibbonTab> Tabs { get { return tabs; } }
        public string Name { get; set; }
        public string RibbonType { get; set; }

        public event RibbonUIEventHandler Load;

        /// <summary>
        /// 宿主在功能区界面加载后调用
        /// </summary>
        public void PerformLoad()
        {
            if (Load != null)
            {
                Load(this, new RibbonUIEventArgs());
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonBase[] ribbons;

        protected RibbonCollectionBase(params RibbonBase[] ribbons)
        {
            this.ribbons = ribbons;
        }

        public T GetRibbon<T>() where T : RibbonBase
        {
            return ribbons.OfType<T>().FirstOrDefault();
        }
    }
}
