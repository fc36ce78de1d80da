/*
 * Plain data holder: an ID with its type byte, a value, its data type and two text fields.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    public class WeihtModulClass
    {
        public byte IDType;
        public short ID;
        public string Number;
        public ValueStruct Value;
        public DataTypeEnum DataType;
        public string Description;
    }
}
