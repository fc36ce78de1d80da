/*
 * Groups an operand type, its monitor communication record and a display label into one monitored
 * entry.
 */
using System.Windows.Forms;

namespace Monitoring
{
    internal struct MonitorEntry
    {
        public ELSAREL.LorsaTix.PLCforms.OperandCodeType OperandType;
        
        public ELSAREL.LorsaTix.PLCforms.MonitorCommStruct MonitorComm;
        public string Label;
    }
}
