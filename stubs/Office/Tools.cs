// 替身（stand-in）：VSTO 运行时的 Microsoft.Office.Core 与 Microsoft.Office.Tools 中插件调用的成员。
// 任务窗格只记录控件、标题、停靠位置与是否显示；显示它们是宿主（stubs/WordHost）的事。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }

    public enum MsoCTPDockPosition
    {
        msoCTPDockPositionLeft = 0,
        msoCTPDockPositionTop = 1,
        msoCTPDockPositionRight = 2,
        msoCTPDockPositionBottom = 3,
        msoCTPDockPositionFloating = 4
    }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane : IDisposable
    {
        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
            DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
        }

        public UserControl Control { get; private set; }
        public string Title { get; private set; }
        public MsoCTPDockPosition DockPosition { get; set; }
        /// <summary>
        /// Setting it takes effect only on the host's next refresh, on a timer tick or after a
        /// ribbon click; in Office the pane shows or hides at once.
        /// </summary>
        public bool Visible { get; set; }

        public void Dispose()
        {
            Visible = false;
            Control.Dispose();
        }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> items = new List<CustomTaskPane>();

        public CustomTaskPane Add(UserControl control, string title)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title);
            items.Add(pane);
            return pane;
        }

        public bool Remove(CustomTaskPane pane)
        {
            return items.Remove(pane);
        }

        public IEnumerator<CustomTaskPane> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
