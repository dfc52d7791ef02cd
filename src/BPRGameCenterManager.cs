/*
 * Inherits all SocialGamingManager behaviour without overriding anything.
 */
using UnityEngine;

public class BPRGameCenterManager : SocialGamingManager {
	
}
