/*
 * Captures graphics and memory figures from SystemInfo in Awake. It serves either those cached
 * values, which the setters can overwrite, or live SystemInfo readings while getLiveValues is set.
 * ShouldAllowFog bases its answer on whichever graphics memory figure is active.
 */
using UnityEngine;

public class DeviceInfoManager : MonoBehaviour {
	private static DeviceInfoManager mInstance;

	public static DeviceInfoManager instance {
		get {
			return mInstance;
		}
	}
	
	public bool getLiveValues;
	
	private int _pixelFillrate;
	private int _shaderLevel;
	private int _graphicsMemorySize;
	private int _systemMemorySize;
	
	public int pixelFillrate {
		get {
			if(getLiveValues){
				return SystemInfo.graphicsPixelFillrate;
			}else{
				return _pixelFillrate;
			}
		}
		set {
			_pixelFillrate = value;
		}
	}
	
	public int shaderLevel {
		get {
			if(getLiveValues){
				return SystemInfo.graphicsShaderLevel;
			}else{
				return _shaderLevel;
			}
		}
		set {
			_shaderLevel = value;
		}
	}
	
	public int graphicsMemorySize {
		get {
			if(getLiveValues){
				return SystemInfo.graphicsMemorySize;
			}else{
				return _graphicsMemorySize;
			}
		}
		set {
			_graphicsMemorySize = value;
		}
	}
	
	public int systemMemorySize {
		get {
			if(getLiveValues){
				return SystemInfo.systemMemorySize;
			}else{
				return _systemMemorySize;
			}
		}
		set {
			_systemMemorySize = value;
		}
	}

	void Awake() {
		mInstance = this;
		pixelFillrate = SystemInfo.graphicsPixelFillrate;
		shaderLevel = SystemInfo.graphicsShaderLevel;
		graphicsMemorySize = SystemInfo.graphicsMemorySize;
		systemMemorySize = SystemInfo.systemMemorySize;
	}
	
	/// <summary>
	/// SystemInfo reports graphics memory in megabytes, so a device reporting 128 gets no fog and
	/// one reporting 256 does.
	/// </summary>
	public bool ShouldAllowFog() {
		return (graphicsMemorySize >= 192);
	}
}
