namespace fendano.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的图片和图标。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("fendano.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap 净网卫士
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("净网卫士"); }
        }

        internal static System.Drawing.Bitmap 文字
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("文字"); }
        }

        internal static System.Drawing.Bitmap 顶部
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("顶部"); }
        }

        internal static System.Drawing.Bitmap KidsBg
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("KidsBg"); }
        }

        internal static System.Drawing.Bitmap close01
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close01"); }
        }

        internal static System.Drawing.Bitmap close02
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close02"); }
        }

        internal static System.Drawing.Bitmap Mini
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mini"); }
        }

        internal static System.Drawing.Bitmap Mini2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Mini2"); }
        }

        internal static System.Drawing.Bitmap KidsMini
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("KidsMini"); }
        }

        internal static System.Drawing.Bitmap KidsMini2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("KidsMini2"); }
        }

        internal static System.Drawing.Bitmap KidsClose
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("KidsClose"); }
        }

        internal static System.Drawing.Bitmap KidsClose2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("KidsClose2"); }
        }

        internal static System.Drawing.Bitmap _01
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_01"); }
        }

        internal static System.Drawing.Bitmap _01a
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_01a"); }
        }

        internal static System.Drawing.Bitmap _02
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_02"); }
        }

        internal static System.Drawing.Bitmap _02a
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_02a"); }
        }

        internal static System.Drawing.Bitmap _03
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_03"); }
        }

        internal static System.Drawing.Bitmap _03a
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_03a"); }
        }

        internal static System.Drawing.Bitmap _04
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_04"); }
        }

        internal static System.Drawing.Bitmap _04a
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_04a"); }
        }

        internal static System.Drawing.Bitmap xl
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("xl"); }
        }

        internal static System.Drawing.Bitmap xla
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("xla"); }
        }

        internal static System.Drawing.Bitmap pause16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pause16"); }
        }

        internal static System.Drawing.Bitmap start16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("start16"); }
        }

        internal static System.Drawing.Bitmap _16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_16"); }
        }

        internal static System.Drawing.Icon logo
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("logo"); }
        }

        internal static System.Drawing.Icon fendano
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("fendano"); }
        }

        internal static System.Drawing.Icon Kids
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("Kids"); }
        }
    }
}
