/// <summary>Options for authentication modes. From "no" to "this client is authenticated by Steam and we know the ID".</summary>
public enum CustomAuthenticationType : byte
{
    /// <summary>Use a custom authentification service.</summary>
    Custom = 0,

    /// <summary>Authenticates users by their Steam Account. Set auth values accordingly!</summary>
    Steam = 1,

    /// <summary>Authenticates users by their Facebook Account. Set auth values accordingly!</summary>
    Facebook = 2,


    /// <summary>Disables authentication</summary>
    None = byte.MaxValue
}
