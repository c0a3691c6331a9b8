/*
 * Plain record pairing a field name with its FIELD_TYPE and Index; it has no behaviour.
 */
using System;

namespace Tuner.Data
{
	public class FieldDefine
	{
		public string FieldName;

		public FIELD_TYPE FieldType;

		public int Index;
	}
}
