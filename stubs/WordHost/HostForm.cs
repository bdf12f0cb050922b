// 替身（stand-in）：Word 宿主。Word 不可得，这个小程序只做 Word 对插件所做的事：在 Word 替身中打开命令行给出的文档
// （没有则新建“文档1”），在其上创建并启动插件（ThisAddIn_Startup），创建 Ribbon1 并引发 Load，运行 WinForms 消息循环。
// 窗口显示功能区的可见选项卡、组与按钮（标签、图标、是否可用，随插件更新），插件显示的任务窗格（停靠左、右或浮动，
// 带标题），以及活动文档的文本与黄色标记。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelroVik;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Application = System.Windows.Forms.Application;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace WordHost
{
    public class HostForm : Form
    {
        public readonly WordApplication WordApp = new WordApplication();
        public readonly CustomTaskPaneCollection TaskPanes = new CustomTaskPaneCollection();
        public readonly RibbonBase[] Ribbons;
        public readonly TabControl RibbonTabs = new TabControl();
        public readonly Dictionary<RibbonButton, Button> Buttons = new Dictionary<RibbonButton, Button>();

        private readonly Panel leftPanes = new Panel { Dock = DockStyle.Left, Width = 260, Visible = false };
        private readonly Panel rightPanes = new Panel { Dock = DockStyle.Right, Width = 260, Visible = false };
        private readonly Dictionary<CustomTaskPane, Control> shownPanes = new Dictionary<CustomTaskPane, Control>();
        private readonly ComboBox documentList = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Panel documentView = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly Timer refreshTimer = new Timer { Interval = 300 };
        private string shownDocument;

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new HostForm(args.Length > 0 ? args[0] : null));
        }

        public HostForm(string documentPath)
        {
            Text = "Word（替身）";
            Size = new Size(1200, 760);
            if (documentPath == null)
            {
                WordApp.Documents.Add();
            }
            else
            {
                ((Documents)WordApp.Documents).Open(System.IO.Path.GetFullPath(documentPath));
            }

            ThisAddIn addIn = new ThisAddIn();
            addIn.Initialize(WordApp, TaskPanes);
            Ribbons = addIn.CreateRibbonObjects();

            RibbonTabs.Dock = DockStyle.Top;
            RibbonTabs.Height = 130;
            // Tabs are filtered by Visible only once, here; a tab whose Visible changes later
            // keeps its page as it was, whereas Office applies such changes while running.
            foreach (RibbonTab tab in Ribbons.SelectMany(r => r.Tabs).Where(t => t.Visible))
            {
                FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (RibbonGroup group in tab.Groups)
                {
                    FlowLayoutPanel items = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                    foreach (RibbonButton ribbonButton in group.Items)
                    {
                        // The image is read only once: RefreshView copies just Label and Enabled,
                        // so a later change to Image or ShowImage never shows, unlike Office.
                        Button button = new Button { Size = new Size(76, 68), TextImageRelation = TextImageRelation.ImageAboveText, Image = ribbonButton.ShowImage ? ribbonButton.Image : null };
                        button.Click += (s, e) => { ribbonButton.PerformClick(); RefreshView(); };
                        Buttons[ribbonButton] = button;
                        items.Controls.Add(button);
                    }
                    GroupBox box = new GroupBox { Text = group.Label, Height = 96, Width = group.Items.Count * 82 + 12 };
                    box.Controls.Add(items);
                    groups.Controls.Add(box);
                }
                TabPage page = new TabPage(tab.Label);
                page.Controls.Add(groups);
                RibbonTabs.TabPages.Add(page);
            }

            documentList.SelectedIndexChanged += (s, e) => ((WordDocument)documentList.SelectedItem).Activate();
            documentView.Paint += PaintDocument;
            Controls.Add(documentView);
            Controls.Add(documentList);
            Controls.Add(leftPanes);
            Controls.Add(rightPanes);
            Controls.Add(RibbonTabs);

            foreach (RibbonBase ribbon in Ribbons)
            {
                ribbon.PerformLoad();
            }
            refreshTimer.Tick += (s, e) => RefreshView();
            refreshTimer.Start();
            RefreshView();
        }

        /// <summary>
        /// 把功能区、任务窗格与活动文档的当前状态显示出来
        /// </summary>
        public void RefreshView()
        {
            foreach (KeyValuePair<RibbonButton, Button> item in Buttons)
            {
                item.Value.Text = item.Key.Label.Trim();
                item.Value.Enabled = item.Key.Enabled;
            }

            List<CustomTaskPane> visible = TaskPanes.Where(p => p.Visible).ToList();
            foreach (CustomTaskPane pane in shownPanes.Keys.Except(visible).ToList())
            {
                Control frame = shownPanes[pane];
                frame.Controls.Clear();
                frame.Parent?.Controls.Remove(frame);
                frame.Dispose();
                shownPanes.Remove(pane);
            }
            foreach (CustomTaskPane pane in visible.Where(p => !shownPanes.ContainsKey(p)))
            {
                ShowPane(pane);
            }
            leftPanes.Visible = leftPanes.Controls.Count > 0;
            rightPanes.Visible = rightPanes.Controls.Count > 0;

            WordDocument active = (WordDocument)WordApp.ActiveDocument;
            List<WordDocument> documents = WordApp.Documents.ToList();
            if (!documents.SequenceEqual(documentList.Items.Cast<WordDocument>()))
            {
                documentList.Items.Clear();
                documentList.Items.AddRange(documents.ToArray());
                documentList.DisplayMember = "Name";
            }
            if (documentList.SelectedItem != active)
            {
                documentList.SelectedItem = active;
            }
            string marks = new string(Enumerable.Range(0, active.Text.Length).Select(i => active.HighlightAt(i) == WdColorIndex.wdYellow ? 'y' : ' ').ToArray());
            if (shownDocument != active.FullName + active.Text + marks)
            {
                shownDocument = active.FullName + active.Text + marks;
                documentView.Invalidate();
            }
        }

        /// <summary>
        /// 活动文档的文本，每段一行，黄色标记的字符带黄色底
        /// </summary>
        private void PaintDocument(object sender, PaintEventArgs e)
        {
            WordDocument active = (WordDocument)WordApp.ActiveDocument;
            Point position = new Point(6, 6);
            for (int i = 0; i < active.Text.Length; i++)
            {
                if (active.Text[i] == '\r')
                {
                    position = new Point(6, position.Y + Font.Height + 6);
                    continue;
                }
                string character = active.Text[i].ToString();
                Size size = TextRenderer.MeasureText(e.Graphics, character, Font, Size.Empty, TextFormatFlags.NoPadding);
                if (active.HighlightAt(i) == WdColorIndex.wdYellow)
                {
                    e.Graphics.FillRectangle(Brushes.Yellow, new Rectangle(position, size));
                }
                TextRenderer.DrawText(e.Graphics, character, Font, position, Color.Black, TextFormatFlags.NoPadding);
                position.X += size.Width;
            }
        }

        private void ShowPane(CustomTaskPane pane)
        {
            TaskPnlSys sysPane = pane.Control as TaskPnlSys;
            Label title = new Label { Dock = DockStyle.Top, Height = 60, Text = pane.Title + (sysPane != null ? "\n" + sysPane.Url : "") };
            Control frame;
            if (pane.DockPosition == MsoCTPDockPosition.msoCTPDockPositionFloating)
            {
                frame = new Form { Text = pane.Title, Size = new Size(420, 520), Owner = this, ShowInTaskbar = false };
            }
            else
            {
                // DockPosition is read only when the pane is first shown, so changing it while the
                // pane stays visible does not move it, whereas Office redocks the pane.
                frame = new Panel { Dock = DockStyle.Fill };
                (pane.DockPosition == MsoCTPDockPosition.msoCTPDockPositionLeft ? leftPanes : rightPanes).Controls.Add(frame);
            }
            pane.Control.Dock = DockStyle.Fill;
            frame.Controls.Add(pane.Control);
            frame.Controls.Add(title);
            shownPanes[pane] = frame;
            (frame as Form)?.Show();
        }
    }
}
