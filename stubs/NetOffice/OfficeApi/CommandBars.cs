// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.CommandBars); Office is the host program, state is kept in memory.
using System;
using System.Linq;

namespace NetOffice.OfficeApi
{
    /// <summary>The host's command bars; "Menu Bar", "Worksheet Menu Bar" and "Standard" exist from the start.</summary>
    public partial class CommandBars : NetOffice.ComCollection<CommandBar>
    {
        public CommandBars()
        {
            Items.Add(new CommandBar(this, "Menu Bar"));
            Items.Add(new CommandBar(this, "Worksheet Menu Bar"));
            Items.Add(new CommandBar(this, "Standard"));
        }

        public CommandBar this[string name]
        {
            get { return Items.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)) ?? Add(name); }
        }

        public CommandBar this[object index]
        {
            get { return index is int ? this[(int)index] : this[index.ToString()]; }
        }

        public CommandBar Add(object name = null, object position = null, object menuBar = null, object temporary = null)
        {
            var bar = new CommandBar(this, name == null || name == Type.Missing ? "Custom " + (Count + 1) : name.ToString());
            Items.Add(bar);
            return bar;
        }

        internal void Remove(CommandBar bar)
        {
            Items.Remove(bar);
        }
    }
}
