/*
 * Waits timeout milliseconds on a helper thread while the calling thread keeps pumping Windows
 * Forms messages, so the UI stays responsive meanwhile.
 */
using System.Threading;
using System.Windows.Forms;

namespace fendano
{
    class DelayClass
    {
        public static void Delay(int timeout)
        {
            Thread th1 = new Thread(new ParameterizedThreadStart(o =>
            {
                Thread.Sleep(timeout); //当前线程休眠
            }));
            th1.Start(); //启动线程

            while (th1.IsAlive) //判断线程状态，非结束状态，则执行相关操作
            {
                Application.DoEvents();
            }
        }
    }
}
