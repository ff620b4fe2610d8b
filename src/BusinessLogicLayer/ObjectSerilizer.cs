using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace BusinessLogicLayer
{
    /// <summary>
    /// Turns the rows of a DataTable into a list of T, matching columns to properties by name
    /// without regard to case; DBNull leaves the property at its default.
    /// </summary>
    public class ObjectSerilizer
    {
        public static List<T> ConvertToType<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (DataColumn col in dt.Columns)
                {
                    PropertyInfo prop = typeof(T).GetProperty(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (prop == null || row[col] == DBNull.Value)
                        continue;
                    Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    prop.SetValue(item, Convert.ChangeType(row[col], type, CultureInfo.InvariantCulture));
                }
                list.Add(item);
            }
            return list;
        }
    }
}
