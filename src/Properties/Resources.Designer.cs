namespace MelroVik.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等（与 Resources.resx 对应）。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// 返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("MelroVik.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap m_01_jiucuo
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("m_01_jiucuo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap m_02_cuociku
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("m_02_cuociku", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap m_03_minganci
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("m_03_minganci", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap m_04_xinciku
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("m_04_xinciku", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap btnFileCompare
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("btnFileCompare", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_01_xuanzemoban
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_01_xuanzemoban", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_02_zhuanweimoban
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_02_zhuanweimoban", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_03_gwtitle
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_03_gwtitle", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_04_yijibiaoti
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_04_yijibiaoti", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_05_erjibiaoti
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_05_erjibiaoti", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_06_sanjibiaoti
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_06_sanjibiaoti", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_07_zhengwengeshi
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_07_zhengwengeshi", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_08_luokuan
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_08_luokuan", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_09_riqigeshi
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_09_riqigeshi", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_10_gengduo
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_10_gengduo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_11_wentifankui
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_11_wentifankui", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap M_12_yonghu
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("M_12_yonghu", resourceCulture)));
            }
        }
    }
}
