using UnityEngine;

/// <summary>
/// Keeps every SystemInfo base behaviour unchanged and adds nothing.
/// </summary>
public class DummySocialGamingManager : SocialGamingManager {

}
