namespace LitJson
{
	// The only reason we don't use Lexer.State for this is because
	// we want to decouple the two classes, in case we want to
	// replace Lexer with something else later on
	internal enum Condition
	{
		/// <summary>
		/// Implicit values from 0 by position; InArray is the default.
		/// </summary>
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
