namespace Example
{
    using System;
    using System.Windows.Forms;
    using AxMelvoNor;

    public static class Program
    {
        public static void Main(string[] args)
        {
            using (AxBRIVOTIA control = new AxBRIVOTIA())
            {
                control.ZSAlarm += (sender, e) => Console.WriteLine("alarm: data " + e.alarmData + ", length " + e.dataLen);

                // No ActiveX control is on this machine, so this program plays its part: each
                // number on the command line is raised as a one-byte alarm through the multicaster,
                // as the control does.
                AxBRIVOTIAEventMulticaster multicaster = new AxBRIVOTIAEventMulticaster(control);
                foreach (string arg in args)
                {
                    byte data;
                    if (byte.TryParse(arg, out data))
                    {
                        multicaster.ZSAlarm(ref data, 1);
                    }
                    else
                    {
                        Console.Error.WriteLine("not a byte: " + arg);
                    }
                }

                try
                {
                    control.StartServer();
                }
                catch (AxHost.InvalidActiveXStateException e)
                {
                    Console.WriteLine("StartServer: " + e);
                }
            }
        }
    }
}
