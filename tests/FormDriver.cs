using System;
using System.Reflection;
using System.Windows.Forms;

namespace SharePointTools.Tests
{
    /// <summary>
    /// Reaches a form's designer fields and static program state, and raises a control's Click as
    /// a mouse click would, without opening any modal dialog.
    /// </summary>
    public static class FormDriver
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Control<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Any).GetValue(form);
        }

        public static object Static(Type anyTypeOfTheProgram, string typeName, string field)
        {
            return anyTypeOfTheProgram.Assembly.GetType(typeName).GetField(field, Any).GetValue(null);
        }

        public static void Click(object control)
        {
            control.GetType().GetMethod("OnClick", Any, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
