// Stand-in for DevExpress.XtraReports.Parameters (the XtraReports renderer is not served): report
// parameters looked up by name; an unset parameter gives its ValueInfo (or the default) as its Type.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        private object _value;
        private bool _valueSet;

        public Parameter() { Type = typeof(string); Visible = true; }

        public string Name { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; }
        public string ValueInfo { get; set; }
        public bool Visible { get; set; }

        public object Value
        {
            get { return _valueSet ? _value : DefaultValue(); }
            set { _value = value; _valueSet = true; }
        }

        private object DefaultValue()
        {
            Type loType = Type ?? typeof(string);
            if (!string.IsNullOrEmpty(ValueInfo))
            {
                try { return Convert.ChangeType(ValueInfo, loType, CultureInfo.InvariantCulture); }
                catch (FormatException) { }
                catch (InvalidCastException) { }
            }
            if (loType == typeof(string)) return string.Empty;
            if (loType == typeof(DateTime)) return DateTime.Today;
            return loType.IsValueType ? Activator.CreateInstance(loType) : null;
        }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter this[string name]
        {
            get
            {
                foreach (Parameter loParameter in this)
                    if (string.Equals(loParameter.Name, name, StringComparison.Ordinal))
                        return loParameter;
                return null;
            }
        }

        public void AddRange(Parameter[] parameters)
        {
            foreach (Parameter loParameter in parameters) Add(loParameter);
        }
    }
}
