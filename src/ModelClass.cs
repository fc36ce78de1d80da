/*
 * Pairs a model name with the PLC system it belongs to.
 */
using System.Windows.Forms;
namespace ELSAREL.LorsaTix
{
    public class ModelClass
    {
        public string ModelName;
        public PLCSystemEnum PLCSystem;
    }
}
