namespace pwIngenicoOCXExample
{

    using System;
    using pwIngenicoOCXLib;
    using pwIngenicoOCXLib.Stubs;

    /// <summary>
    /// A caller of the library: sends each argument to the control and prints the events it raises.
    /// </summary>
    internal static class Program
    {
        private static void OnDialogTrans(string responsMsg)
        {
            Console.WriteLine("DialogTransEvent: " + responsMsg);
        }

        private static void OnRBA_Callback(string callBackData)
        {
            Console.WriteLine("RBA_CallbackEvent: " + callBackData);
        }

        private static void Main(string[] args)
        {
            // The stand-in plays the control, which runs only on Windows.
            ControlStandIn control = new ControlStandIn();
            _DpwIngenicoOCX ocx = control;
            _DpwIngenicoOCXEvents_Event events = control;
            events.DialogTransEvent += OnDialogTrans;
            events.RBA_CallbackEvent += OnRBA_Callback;
            foreach (string arg in args)
            {
                ocx.Ingenico_ProcessCardReadOCX(arg);
                ocx.Ingenico_FireEvent(arg);
            }
            events.DialogTransEvent -= OnDialogTrans;
            events.RBA_CallbackEvent -= OnRBA_Callback;
            Console.WriteLine("Both handlers removed; one more message goes unheard.");
            ocx.Ingenico_ProcessCardReadOCX("unheard");
            ocx.Ingenico_FireEvent("unheard");
        }
    }
}
