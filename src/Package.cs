using System;

/// <summary>
/// An in-app package, as GameManager.Packages lists them; the code reads none of its fields.
/// </summary>
[Serializable]
public class Package {
}
