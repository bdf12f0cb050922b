/*
 * Each test drives the ribbon through the Env helper: it builds a host, clicks buttons, then reads
 * the host's button map, the ribbon timer and the add-in's task panes.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Xunit;

namespace MelroVik.Tests
{
    public class RibbonJobsTests
    {
        [Fact]
        public void Start_ShowsTwoTabsWithButtonsAndDisabledStyleButtons()
        {
            Env.Run(() =>
            {
                // The host starts from null arguments, and the final check expects the active
                // document to carry the default name.
                var host = Env.NewHost(null, null, "");
                Assert.Equal(new[] { "智文纠错", "智文排版" }, host.RibbonTabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal(20, host.Buttons.Count);
                Assert.All(host.Buttons.Values, b => Assert.Equal(32, b.Image.Width));
                Ribbon1 ribbon = Env.Ribbon;
                // Only these seven style buttons must start disabled; the remaining buttons are
                // checked just for their 32-pixel images.
                Assert.All(new[] { ribbon.title, ribbon.firsttitle, ribbon.secondtitle, ribbon.thirdtitle, ribbon.content, ribbon.luokuan, ribbon.time },
                    b => Assert.False(host.Buttons[b].Enabled));
                Assert.True(ribbon.timer1.Enabled);
                Assert.Equal(800, ribbon.timer1.Interval);
                Assert.Equal("文档1", Env.Active.Name);
            });
        }

        [Fact]
        public void Jc_OpensVisibleRightPaneWithCheckLink()
        {
            Env.Run(() =>
            {
                Env.NewHost(Env.Docx("通知.docx", "第一段"));
                // After two clicks only one pane may exist, so a repeated click reuses or replaces
                // the check pane instead of adding one.
                Env.Click(Env.Ribbon.btnjc);
                Env.Click(Env.Ribbon.btnjc);
                CustomTaskPane pane = Env.Pane("check");
                Assert.Single(Globals.ThisAddIn.CustomTaskPanes);
                Assert.True(pane.Visible);
                Assert.Equal("校验结果", pane.Title);
                Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionRight, pane.DockPosition);
                // Both prefixes must hold, so the check link itself begins with the service URL,
                // the check-result path and the token.
                Assert.StartsWith(SysConfigInfo.GetJCLink() + "&caseId=", ((TaskPnlSys)pane.Control).Url);
                Assert.StartsWith(Env.ServiceUrl + "/docty/jc/checkResult?token=" + Env.Token, ((TaskPnlSys)pane.Control).Url);
            });
        }
    }
}
