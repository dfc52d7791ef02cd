using UnityEngine;

/// <summary>
/// Keeps every SocialGamingManager base behaviour unchanged and adds nothing.
/// </summary>
public class DummySocialGamingManager : SocialGamingManager {

}
