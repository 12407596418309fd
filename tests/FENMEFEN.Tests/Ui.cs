using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalnoNix.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalnoNix.Tests
{
    /// <summary>
    /// Reaches the forms' private parts as the program joins them, and answers the dialogs that
    /// open on the way.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, All).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Every channel and system setting of actual equals expected's.
        /// </summary>
        public static void AssertSameSet(DataSetApp expected, DataSetApp actual)
        {
            for (int i = 0; i < DataSetApp.MAX_CHANNEL_NUM; i++)
            {
                foreach (PropertyInfo property in typeof(DataChnInfo).GetProperties())
                    Assert.Equal(property.GetValue(expected.dataChannel[i]), property.GetValue(actual.dataChannel[i]));
            }
            foreach (PropertyInfo property in typeof(DataSysFunc).GetProperties())
                Assert.Equal(property.GetValue(expected.dataSysFunc), property.GetValue(actual.dataSysFunc));
        }

        /// <summary>
        /// Runs action; each message box that opens meanwhile is closed and counted, each other
        /// modal form is handed to answer.
        /// </summary>
        public static int WithDialogs(Action action, Action<Form> answer = null)
        {
            int messages = 0;
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !seen.Add(form))
                        continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages++;
                        form.Close();
                    }
                    else if (answer != null)
                        answer(form);
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }
    }
}
