/*
 * Holds an int value with a display name; SqlFillCLBox binds lists of these, showing Name and
 * using Value as the value.
 */
namespace Fenrator.Common
{
    public class _data
    {
        private string _name;
        private int    _value;

        public  _data(int Value,string Name)
        {
            this._name  = Name;
            this._value = Value;
        }
       
        


        public string Name
        {
            set
            {
                this._name = value;
            }
            get
            {
                return this._name;
            }
        }

        public int Value
        {
            set
            {
                this._value = value;
            }
            get
            {
                return this._value;
            }
        }
    }
}
