/*
 * Holds the add-in's shared state and opens its custom task panes. ShowSysTaskPanes and
 * ShowStyleTaskPanes build a web-page control and load its URL. They then hand it to AddTaskPane,
 * which closes any pane already open under the same ID, docks the new one and records it in
 * SysConfigInfo.dicJcTaskPane.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Word = Microsoft.Office.Interop.Word;

namespace MelroVik
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// 当前点击的功能区命令（RibbonInfo 名称），页面据此显示不同内容
        /// </summary>
        public static string clickType;

        /// <summary>
        /// 当前Word应用
        /// </summary>
        public Word.Application wordapp;

        /// <summary>
        /// 文档名称与对应的纠错ID
        /// </summary>
        public Dictionary<string, string> DocDicInfo = new Dictionary<string, string>();

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // Initialize sets Application before raising Startup, so wordapp receives the
            // application it was given.
            wordapp = this.Application;
            SysConfigInfo.AddLog("ThisAddIn_Startup SysBasePath=" + SysConfigInfo.SysBasePath);
        }

        /// <summary>
        /// 打开系统页面窗格（校验结果、中间页面、选择模板）
        /// </summary>
        /// <param name="dock">right、left 或 float</param>
        /// <param name="visible">是否显示；中间页面由脚本完成工作，不显示</param>
        public void ShowSysTaskPanes(string url, string paneId, string title, string dock, bool visible)
        {
            TaskPnlSys taskPnl = new TaskPnlSys();
            taskPnl.IniWebBrowse(url);
            AddTaskPane(taskPnl, paneId, title, dock, visible);
        }

        /// <summary>
        /// 打开样式列表窗格
        /// </summary>
        public void ShowStyleTaskPanes(string url, string paneId, string title, string tmpId, string tmpName, bool isDefault, bool visible, bool isDown, object activeDoc, string dock)
        {
            TaskPnlStyle taskPnl = new TaskPnlStyle();
            // Style details are set before IniWebBrowse, so the pane holds them before its page
            // starts loading.
            taskPnl.IniStyleInfo(tmpId, tmpName, isDefault, isDown, activeDoc);
            taskPnl.IniWebBrowse(url);
            AddTaskPane(taskPnl, paneId, title, dock, visible);
        }

        private void AddTaskPane(UserControl taskPnl, string paneId, string title, string dock, bool visible)
        {
            //同一ID（文档ID_窗格标记）已打开的窗格先关闭
            int split = paneId.LastIndexOf('_');
            // The ID is split at its last underscore: for "doc12_jc", "jc" and "doc12" are passed.
            // The ID must contain an underscore; otherwise split is -1 and Substring(0, -1) throws
            // before any pane is added.
            SysConfigInfo.RemoveOrHideTaskPanel(paneId.Substring(split + 1), paneId.Substring(0, split));

            CustomTaskPane taskPane = this.CustomTaskPanes.Add(taskPnl, title);
            // Any other dock value, including null, docks the pane on the right.
            switch (dock)
            {
                case "left":
                    taskPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionLeft;
                    break;
                case "float":
                    taskPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionFloating;
                    break;
                default:
                    taskPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
                    break;
            }
            taskPane.Visible = visible;
            // The indexer overwrites an existing entry, so the dictionary keeps only the newest
            // pane for each ID.
            SysConfigInfo.dicJcTaskPane[paneId] = taskPane;
            SysConfigInfo.AddDebugLog("AddTaskPane paneId=" + paneId + " title=" + title + " dock=" + dock);
        }

        #region VSTO 生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
        }

        #endregion
    }
}
