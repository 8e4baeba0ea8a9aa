/*
 * Maps CLR types to fallback values for null data. It keeps two parallel tables, one for reads and
 * one for writes, which the static constructor fills with identical entries. A lookup returns the
 * stored boxed value, or null for a type that is not in the table. The NonNull getters in
 * insertTokenData use the read table for int.
 */
using System;
using System.Collections.Generic;

namespace MDBaaSCommonLib.Default
{
	public static class DefaultValueBasedOnDataTypeIfNull
	{
		/// <summary>
		/// Readonly applies only to the reference: callers can still add, replace or remove
		/// entries, and that changes what every later lookup returns.
		/// </summary>
		public static readonly Dictionary<Type, Object> DefaultValueSettingForGet
												= new Dictionary<Type, Object>();

		public static readonly Dictionary<Type, Object> DefaultValueSettingForSet
												= new Dictionary<Type, Object>();

		static DefaultValueBasedOnDataTypeIfNull()
		{
			DefaultValueSettingForGet[typeof(bool)] = false;
			DefaultValueSettingForSet[typeof(bool)] = false;
												
			// char, sbyte and byte are given an empty string, so a lookup for these types returns
			// a string.
			DefaultValueSettingForGet[typeof(char)] = String.Empty;
			DefaultValueSettingForSet[typeof(char)] = String.Empty;
													
			DefaultValueSettingForGet[typeof(sbyte)] = String.Empty;
			DefaultValueSettingForSet[typeof(sbyte)] = String.Empty;
													
			DefaultValueSettingForGet[typeof(byte)] = String.Empty;
			DefaultValueSettingForSet[typeof(byte)] = String.Empty;
													
			DefaultValueSettingForGet[typeof(string)] = String.Empty;
			DefaultValueSettingForSet[typeof(string)] = String.Empty;
													
			// The literal 0 is an int, so this entry and every numeric and DateTime entry below
			// holds a boxed Int32 zero; a caller has to unbox it as int before converting, as in
			// (short)(int)value.
			DefaultValueSettingForGet[typeof(Int16)] = 0;
			DefaultValueSettingForSet[typeof(Int16)] = 0;
													
			DefaultValueSettingForGet[typeof(UInt16)] = 0;
			DefaultValueSettingForSet[typeof(UInt16)] = 0;
													
			DefaultValueSettingForGet[typeof(Int32)] = 0;
			DefaultValueSettingForSet[typeof(Int32)] = 0;
													
			DefaultValueSettingForGet[typeof(UInt32)] = 0;
			DefaultValueSettingForSet[typeof(UInt32)] = 0;
													
			DefaultValueSettingForGet[typeof(Int64)] = 0;
			DefaultValueSettingForSet[typeof(Int64)] = 0;
													
			DefaultValueSettingForGet[typeof(UInt64)] = 0;
			DefaultValueSettingForSet[typeof(UInt64)] = 0;
													
			DefaultValueSettingForGet[typeof(float)] = 0;
			DefaultValueSettingForSet[typeof(float)] = 0;
													
			DefaultValueSettingForGet[typeof(double)] = 0;
			DefaultValueSettingForSet[typeof(double)] = 0;
													
			DefaultValueSettingForGet[typeof(decimal)] = 0;
			DefaultValueSettingForSet[typeof(decimal)] = 0;
													
			DefaultValueSettingForGet[typeof(DateTime)] = 0;
			DefaultValueSettingForSet[typeof(DateTime)] = 0;
		    
		}
		
		/// <summary>
		/// Example: typeof(int) returns boxed 0, while typeof(Guid) is absent and returns null; a
		/// null target_type makes ContainsKey throw ArgumentNullException.
		/// </summary>
		public static Object GetDefaultValueBasedOnDataTypeForGet(Type target_type)
		{
			if(DefaultValueSettingForGet.ContainsKey(target_type))
				return DefaultValueSettingForGet[target_type];
			return null;
		}
		public static Object GetDefaultValueBasedOnDataTypeForSet(Type target_type)
		{
			if(DefaultValueSettingForSet.ContainsKey(target_type))
				return DefaultValueSettingForSet[target_type];
			return null;
		}
	}
}
