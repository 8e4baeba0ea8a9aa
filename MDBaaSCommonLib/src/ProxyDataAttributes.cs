using System;

namespace MDBaaSCommonLib
{
    /// <summary>
    /// The server-side data type of a member, and whether it may be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ProxyDataTypeAttribute : Attribute
    {
        public readonly string DataType;
        public readonly bool Nullable;

        public ProxyDataTypeAttribute(string data_type, bool nullable)
        {
            DataType = data_type;
            Nullable = nullable;
        }
    }

    /// <summary>
    /// The table, column and aggregate that a where parameter filters on, as
    /// "Table=...,Column=...,Aggregate=...".
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ProxyDataWhereParamAttribute : Attribute
    {
        public readonly string WhereParam;

        public ProxyDataWhereParamAttribute(string where_param)
        {
            WhereParam = where_param;
        }
    }
}
