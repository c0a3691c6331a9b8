/*
 * Wraps one cell's boxed value; GetInt and GetFloat unbox and need that exact type, and GetString
 * needs a non-null value.
 */
namespace Tuner.Data
{
	public class Field
	{
		public Field(object value)
		{
			this.m_Value = value;
		}

		public int GetInt()
		{
			return (int)this.m_Value;
		}

		public float GetFloat()
		{
			return (float)this.m_Value;
		}

		public string GetString()
		{
			return this.m_Value.ToString();
		}

		public object m_Value;
	}
}
