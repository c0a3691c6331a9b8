// ----------------------------------------------------------------------------
// <summary>
//   This enum defines the available variable types as seen by PlayMaker's editor.
//   It's only important if you want to use our PlayMaker actions.
//   Note if you change existing entries then you have to change the
//   GetEditorPhotonVariableTypeAsRealVariableType() in PlayMakerAction.cs as well.
// </summary>
// ----------------------------------------------------------------------------

/// <summary>
/// This enum defines the available variable types as seen by PlayMaker's editor.
/// It's only important if you want to use our PlayMaker actions.
/// Note if you change existing entries then you have to change the
/// GetEditorPhotonVariableTypeAsRealVariableType() in PlayMakerAction.cs as well.
/// </summary>
public enum PlayMakerPhotonVarTypes
{   
    /// <summary>
    /// Bool is 0 and each later member counts up by one, so inserting or reordering a member
    /// changes the value of every member after it.
    /// </summary>
    Bool,
    Int,
    Float,
    String,
    Vector2,
    Vector3,
    Quaternion,
    Rect,
    Color,
    
    
}
