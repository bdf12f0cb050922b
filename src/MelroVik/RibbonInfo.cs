/*
 * Lists the ribbon commands the add-in handles, one member per ribbon button, with each member's
 * comment giving that button's label.
 */
namespace MelroVik
{
    /// <summary>
    /// 功能区命令，名称即 ThisAddIn.clickType 的取值；七个样式命令与 SysConfigInfo.GetDefaultStyleName 的键一致
    /// </summary>
    public enum RibbonInfo
    {
        gwjc,        //智能纠错
        cuoci,       //错词库
        xinci,       //白名单
        mgci,        //敏感词
        wtfk,        //问题反馈
        xzmb,        //选择模板
        zwmb,        //转为模板
        more,        //更多
        wspb,        //自动排版
        title,       //文档标题
        firsttitle,  //一级标题
        secondtitle, //二级标题
        thirdtitle,  //三级标题
        content,     //正文格式
        luokuan,     //落款
        time         //日期格式
    }
}
