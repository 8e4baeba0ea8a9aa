using MDBaaSCommonLib.Default;
using System;
using System.Data.SqlClient;

namespace MDBaaSCommonLibForWindows.SQLServer
{
    /// <summary>
    /// ビジネスロジック：SQLサーバーアクセス基盤 基底クラス
    /// </summary>
    public class SQLServerDBAccessBase
    {
        /// <summary>
        /// SqlConnection インスタンス
        /// </summary>
        protected SqlConnection connection;

        /// <summary>
        /// This class neither opens nor disposes the connection, so the caller manages its
        /// lifetime.
        /// </summary>
        public SQLServerDBAccessBase(SqlConnection param_connection)
        {
            this.connection = param_connection;
        }

        /// <summary>
        /// SQLDataReader からカラム名指定で値を取得する
        /// </summary>
        protected object GetValueFromSQLDataReader(SqlDataReader reader, String colum_name, Type target_type)
        {
            // GetOrdinal throws IndexOutOfRangeException when no column has this name.
            int colum_index = reader.GetOrdinal(colum_name);
            return GetValueFromSQLDataReader(reader, colum_index, target_type);
        }

        /// <summary>
        /// SQLDataReader からインデックス指定で値を取得する
        /// </summary>
        protected object GetValueFromSQLDataReader(SqlDataReader reader, int index, Type target_type)
        {
            if (reader.IsDBNull(index))
            {
                // A SQL NULL is replaced by the type-based default from
                // DefaultValueBasedOnDataTypeIfNull instead of being returned as DBNull.Value.
                return DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(target_type);
            }
            else
            {
                // Non-null values come back as the provider's own type, because target_type is
                // only consulted for NULL.
                return reader[index];
            }
        }

        /// <summary>
        /// SqlCommand のパラメーターセット時に指定する値を取得する
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="nullable">値が null を許容している時は true, 値が null を許容していなくても DBアクセ時の正しい型を生成するためのみに使うなら true, 絶対に null を渡していいと保障される時は false</param>
        /// <param name="return_default_value_based_on_data_type">値が null の時にデータ型ベースのデフォルト値を返却するなら true, しないなら false</param>
        /// <param name="target_type">値のデータ型</param>
        /// <returns>パラメーターにセットする値</returns>
        protected object GetValueForSettingParameter(object value, bool nullable, bool return_default_value_based_on_data_type, Type target_type)
        {
            // If value is null and nullable is set, the result is DBNull.Value. If value is null,
            // nullable is not set and the default flag is set, the result is the type-based
            // default. If value is null and both flags are false, null is returned unchanged.
            if (value == null)
            {
                if (nullable)
                {
                    return DBNull.Value;
                }
                else
                {
                    if (return_default_value_based_on_data_type)
                    {
                        return DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForSet(target_type);
                    }
                }
            }

            return value;
        }
    }
}
