using System;
using System.Reflection;
using System.Windows.Forms;

namespace EvneRia.Controls
{
    /// <summary>
    /// Binds a menu item and a tool button to one method of the target: a click on either runs
    /// it, and Enable and Disable switch both.
    /// </summary>
    public class Command
    {
        private object _target;
        private MethodInfo _method;
        private ToolStripMenuItem _menuItem;
        private ToolStripButton _button;

        public Command(string name, object target, MethodInfo method, bool enabled, ToolStripMenuItem menuItem, ToolStripButton button)
        {
            _target = target;
            _method = method;
            _menuItem = menuItem;
            _button = button;
            _menuItem.Click += new EventHandler(Execute);
            _button.Click += new EventHandler(Execute);
            if (enabled)
                Enable();
            else
                Disable();
        }

        /// <summary>
        /// Runs the method; its return value, if any, is dropped. A command without a method
        /// does nothing.
        /// </summary>
        private void Execute(object sender, EventArgs e)
        {
            if (_method != null)
                _method.Invoke(_target, null);
        }

        public void Enable()
        {
            _menuItem.Enabled = true;
            _button.Enabled = true;
        }

        public void Disable()
        {
            _menuItem.Enabled = false;
            _button.Enabled = false;
        }
    }
}
