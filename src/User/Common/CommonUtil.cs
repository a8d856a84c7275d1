/*
 * Static helpers for a Unity game: resetting and searching transforms, parsing config strings into
 * typed values, arrays and dictionaries, a coroutine web request with timeout and retries, version
 * strings turned into comparable integers, small 2D and quadratic math, platform asset paths, and
 * opening UI panels by numeric code. Most methods are independent. The split and parse helpers
 * share the one-element _separator buffer: each call writes its separator into it just before
 * splitting. CheckAndroidSDCard writes its result into GameConfig.ANDROID_SDCARD, and OpenOtherUI
 * works through the framework's UIManager singleton.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using System.IO;
using Random = UnityEngine.Random;

public static class CommonUtil
{
    /// <summary>
    /// Shared one-element buffer for String.Split; SplitString and every SplitStringTo* method
    /// overwrite its slot before use, so the initial '*' only lasts until the first call.
    /// </summary>
    private static char[] _separator = new char[] { '*' };
	public static char commaSeparator = ',';
	public static char lineSeparator = '|';

    #region Frequent used object
    /// <summary>
    /// Public static fields, not readonly, so a caller that assigns one changes the value every
    /// other user of that field sees.
    /// </summary>
    public static Vector4 V4Zero = Vector4.zero;
    public static Vector2 V2Zero = Vector2.zero;
    public static Vector2 V2Up = Vector2.up;
	public static Vector2 V2Right = Vector2.right;
    public static Vector2 V2One = Vector2.one;
    public static Vector3 V3Zero = Vector3.zero;
    public static Vector3 V3One = Vector3.one;

    public static System.Collections.Generic.Dictionary<string, object> TalkingDataPointData = new System.Collections.Generic.Dictionary<string, object>();

    public static Vector3 V3_180 = new Vector3(0f, 180f, 0f);
    public static Vector3 V3Out = new Vector3(-20000, 0, 0);
    public static Vector3 V3Out2 = new Vector3(20000, 0, 0);
    public static Vector3 SnakeObjPos = new Vector3(0, 0.3f, 0);

    public static Rect ColliderRect = new Rect();
    public static Color ShadowBackColor = new Color(0, 0, 0, 0f);
	#endregion

	#region Android Path
	/// <summary>
	/// Candidate folders that CheckAndroidSDCard tries in this order; the first one whose creation
	/// succeeds is chosen.
	/// </summary>
	public static string[] ANDROID_SDCARD_DIR = new string[] {
        "/sdcard/data/data/com.example.game/files",
		"/storage/sdcard0/data/data/com.example.game/files",
		"/storage/sdcard1/data/data/com.example.game/files",
		"/mnt/sdcard/data/data/com.example.game/files",
		"/mnt/sdcard0/data/data/com.example.game/files",
		"/mnt/sdcard1/data/data/com.example.game/files",
		"/mnt/sdcard-ext/data/data/com.example.game/files",
		"/mnt/ext_sdcard/data/data/com.example.game/files",
		"/storage/extSdCard/data/data/com.example.game/files",
		"/mnt/sdcard/ext_sd/data/data/com.example.game/files",
		"/mnt/sdcard/extra_sd/data/data/com.example.game/files",
		"/mnt/extrasd_bind/data/data/com.example.game/files",
		"/mnt/sdcard/external_SD/data/data/com.example.game/files"
    };
    #endregion

    public static FrameBase.NetRoleInfo _NetRoleInfo = null;

	#region Transform
	/// <summary>
	/// Sets the local pose to identity relative to the current parent, so the world pose still
	/// follows that parent.
	/// </summary>
	public static void ResetTransform(Transform t)
	{
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	/// <summary>
	/// change two transform's parent
	/// </summary>
	public static void SetParentToCurrentPosition(Transform t, Transform parent)
	{
		// Order matters: the new parent first takes t's place and local pose under t's old parent,
		// and only then is t attached; because Transform.parent keeps world pose, t keeps its
		// world position and ends up at an identity local pose under the inserted parent.
		parent.parent = t.parent;
		parent.localPosition = t.localPosition;
		parent.localEulerAngles = t.localEulerAngles;
		parent.localScale = t.localScale;
		t.parent = parent;
	}

	/// <summary>
	/// Checks go itself first, then each ancestor up to the root, and stops at the first match;
	/// returns null if none has the component.
	/// </summary>
	public static Component FindInParent(System.Type type, GameObject go)
	{
		Component comp = go.GetComponent(type);
		if (comp == null)
		{
			for (Transform t = go.transform.parent; t != null && comp == null; t = t.parent)
			{
				comp = t.gameObject.GetComponent(type);
			}
		}
		return comp;
	}

	/// <summary>
	/// Depth-first search that never matches the container itself; each direct child's name is
	/// tested before its subtree is searched, so with children A (whose child is "X") and B named
	/// "X", a recursive search returns A's child.
	/// </summary>
	public static GameObject GetChildByName(GameObject container, string name, bool recursive=false)
	{
		Transform t = container.transform;
		int len = t.childCount;
		GameObject child;
		for (int i=0; i<len; i++)
		{
			child = t.GetChild(i).gameObject;
			if (child.name == name)
			{
				return child;
			}
			else
			{
				Transform childTrans = child.transform;
				if (recursive && childTrans.childCount > 0)
				{
					child = GetChildByName(child, name, true);
					// Unity's bool conversion on GameObject, true only for a non-null, undestroyed
					// object.
					if (child)
					{
						return child;
					}
				}
			}
		}
		return null;
	}
	#endregion

	#region convert
	public static int[] ConvertStrArr2IntArr(string[] strArr)
	{
		// A null or empty input returns null rather than an empty array; an entry int.Parse cannot
		// read throws FormatException.
		int arrLen = strArr != null ? strArr.Length : 0;
		int[] intArr = null;
		if (arrLen > 0)
		{
			intArr = new int[arrLen];
			for (int i=0; i<arrLen; i++)
			{
				intArr[i] = int.Parse(strArr[i]);
			}
		}
		return intArr;
	}

	public static float[] ConvertStrArr2FloatArr(string[] strArr, float defaultValue = 0.0f)
	{
		int arrLen = strArr != null ? strArr.Length : 0;
		float[] floatArr = null;
		if (arrLen > 0)
		{
			floatArr = new float[arrLen];
			for (int i=0; i<arrLen; i++)
			{
				// Null or empty entries take defaultValue, so {"1.5","","2"} becomes {1.5,
				// defaultValue, 2}; any other unparsable text still throws.
				if (string.IsNullOrEmpty(strArr[i]))
				{
					floatArr[i] = defaultValue;
				}
				else
				{
					floatArr[i] = float.Parse(strArr[i]);
				}
			}
		}
		return floatArr;
	}
	#endregion

	public static string GetStringValue(Dictionary<string, string> properties, string propertyName)
	{
		// A missing key leaves val null, so the method returns null.
		string val = null;
		properties.TryGetValue(propertyName, out val);
		return val;
	}
	
	public static int GetIntValue(Dictionary<string, string> properties, string propertyName, int defaultVal = -1)
	{
		string rawVal = null;
		properties.TryGetValue(propertyName, out rawVal);
		int val = defaultVal;
		// int.TryParse writes 0 into val on failure, so defaultVal is returned explicitly instead
		// of val.
		if(rawVal != null && int.TryParse(rawVal, out val)){
			return val;
		}
		return defaultVal;
	}
	
	public static int GetIntValue(Dictionary<string, string> properties, string propertyName, int minVal, int maxVal, int defaultVal)
	{
		int val = GetIntValue(properties, propertyName, defaultVal);
		// The clamp also applies to the default: with defaultVal 50, minVal 0 and maxVal 10, a
		// missing key yields 10.
		val = Mathf.Clamp(val, minVal, maxVal);
		return val;
	}

	public static int GetIntValue(string rawVal, int defaultVal = -1)
	{
		int val = defaultVal;
		// A null rawVal makes TryParse return false, giving defaultVal.
		if(int.TryParse(rawVal, out val)){
			return val;
		}
		return defaultVal;
	}
	
	public static byte GetByteValue(Dictionary<string, string> properties, string propertyName)
	{
		string rawVal;
		properties.TryGetValue(propertyName, out rawVal);
		byte val = 0;
		// No null check is needed because TryParse fails on null; values outside 0..255, such as
		// "300", also return 0.
		if(byte.TryParse(rawVal, out val)){
			return val;
		}
		return 0;
	}

	/// <summary>
	/// Parses as short but returns int, so "40000" is out of range and yields -1, the same as a
	/// missing key.
	/// </summary>
	public static int GetShortValue(Dictionary<string, string> properties, string propertyName)
	{
		string rawVal;
		properties.TryGetValue(propertyName, out rawVal);
		short val = -1;
		if(short.TryParse(rawVal, out val)){
			return val;
		}
		return -1;
	}

	public static long GetLongValue(Dictionary<string, string> properties, string propertyName)
	{
		string rawVal;
		properties.TryGetValue(propertyName, out rawVal);
		long val = -1;
		// -1 marks a missing or unparsable value and can't be told apart from a stored "-1".
		if(rawVal != null && long.TryParse(rawVal, out val)){
			return val;
		}
		return -1;
	}

	public static long GetLongValue(string rawVal)
	{
		long val = -1;
		if(long.TryParse(rawVal, out val)){
			return val;
		}
		return -1;
	}
	
	public static double GetDoubleValue(Dictionary<string, string> properties, string propertyName)
	{
		string rawVal;
		properties.TryGetValue(propertyName, out rawVal);
		double val = 0;
		// Missing or unparsable values yield 0.
		if(rawVal != null && double.TryParse(rawVal, out val)){
			return val;
		}
		return 0;
	}
	
	public static float GetPercentToFloatValue(Dictionary<string, string> properties, string propertyName, float defaultVal = 0f)
	{
		string rawVal;
		properties.TryGetValue(propertyName, out rawVal);
		// Trim removes only leading and trailing '%' and spaces, so "15%" and " 15 " both become
		// "15".
		rawVal = rawVal != null ? rawVal.Trim( new char[]{ '%', ' '}) : null;
		float val = defaultVal;
		if(rawVal != null && float.TryParse(rawVal, out val)) {
			// Always divides by 100: "15%" gives 0.15 and "0.5" gives 0.005; the default is
			// returned undivided.
			return val / 100f;
		}
		return defaultVal;
	}

	public static float GetFloatValue(Dictionary<string, string> properties, string propertyName, float defaultVal = 0f)
	{
		string rawVal;
		properties.TryGetValue(propertyName, out rawVal);
		float val = defaultVal;
		// float.TryParse uses the current culture's number format.
		if(rawVal != null && float.TryParse(rawVal, out val)){
			return val;
		}
		return defaultVal;
	}

	public static float GetFloatValue(string rawVal, float defaultVal = 0f)
	{
		float val = defaultVal;
		if(float.TryParse(rawVal, out val)){
			return val;
		}
		return defaultVal;
	}
	
	public static bool GetBoolValue(Dictionary<string, string> properties, string propertyName)
	{
		string rawVal;
		properties.TryGetValue(propertyName, out rawVal);
		bool val = false;
		// bool.TryParse accepts only "true" or "false" (case-insensitive, surrounding spaces
		// allowed), so "1" or "yes" yields false.
		if( rawVal != null && bool.TryParse(rawVal, out val)){
			return val;
		}
		return false;
	}
	
	public static string[] SplitString(string rawString, char seperator)
	{
		// Null or empty input gives null, not an empty array.
		if (string.IsNullOrEmpty(rawString)) {
			return null;
		}
		
		_separator[0] = seperator;
		// Split keeps empty entries: "a**b" with '*' gives {"a","","b"}.
		return rawString.Split(_separator);
	}
	
	public static byte[] SplitStringToByteArray(string rawString, char seperator)
	{
		if (string.IsNullOrEmpty(rawString)) {
			return null;
		}
		
		_separator[0] = seperator;
		string[] strArray = rawString.Split(_separator);
		int len = strArray.Length;
		if(len > 0) {
			byte[] byteArray = new byte[strArray.Length];
			for(int i = 0; i < len; i++) {
				// An empty entry, such as the one a trailing separator in "1,2," leaves, makes
				// byte.Parse throw.
				byteArray[i] = byte.Parse(strArray[i]);
			}
			return byteArray;
		}
		return null;
	}
	
	public static int[] SplitStringToIntArray(string rawString, char seperator)
	{
		if (string.IsNullOrEmpty(rawString)) {
			return null;
		}
		
		_separator[0] = seperator;
		string[] strArray = rawString.Split(_separator);
        int len = strArray.Length;
        if (len > 0) {
            int[] intArray = new int[strArray.Length];
            for (int i = 0; i < len; i++) {
                // int.Parse throws on any empty or non-numeric entry, so "1,,2" fails.
                intArray[i] = int.Parse(strArray[i]);
            }
            return intArray;
        }
		return null;
	}

    public static HashSet<int> SplitStringToIntSet(string rawString, char seperator)
    {
        if (string.IsNullOrEmpty(rawString))
        {
            return null;
        }

        _separator[0] = seperator;
        string[] strArray = rawString.Split(_separator);
        int len = strArray.Length;
        if (len > 0)
        {
            HashSet<int> set = new HashSet<int>();
            for (int i = 0; i < len; i++)
            {
                // Duplicates collapse: "1,2,1" gives a set of {1,2}.
                set.Add(int.Parse(strArray[i]));
            }
            return set;
        }
        return null;
    }
	
	public static float[] SplitStringToFloatArray(string rawString, char seperator)
	{
		if (string.IsNullOrEmpty(rawString)) {
			return null;
		}
		
		_separator[0] = seperator;
		string[] strArray = rawString.Split(_separator);
		int len = strArray.Length;
		if(len > 0) {
			float[] floatArray = new float[strArray.Length];
			for(int i = 0; i < len; i++) {
				// Each entry is parsed with float.Parse in the current culture, and an empty entry
				// throws.
				floatArray[i] = float.Parse(strArray[i]);
			}
			return floatArray;
		}
		return null;	
	}

    public static Vector3 SplitStringToVector3(string rawString, char seperator)
    {
        if (!string.IsNullOrEmpty(rawString))
        {
            _separator[0] = seperator;
            string[] strArray = rawString.Split(_separator);
            int len = strArray.Length;
            // Only exactly three parts build a vector; "1,2" or "1,2,3,4" falls through to
            // Vector3.zero, while a non-numeric part throws.
            if (len == 3)
            {
                return new Vector3(float.Parse(strArray[0]), float.Parse(strArray[1]), float.Parse(strArray[2]));
            }
        }
        return Vector3.zero;
    }

	// the string format like: "1:2;2:3;3:4"
	public static Dictionary<string, string> ParseToDictionary(string rawString, char seperator1, char seperator2)
	{
		// Trim runs before any null check, so a null rawString throws NullReferenceException here.
		rawString = rawString.Trim();
		
		Dictionary<string, string> dict = new Dictionary<string, string>();
		
		string[] lines = SplitString(rawString, seperator1);
		int lines_length = (lines == null) ? 0 : lines.Length;
		for(int n = 0; n < lines_length; n++) {
			// The outer split has already finished, so the nested SplitString call may overwrite
			// the shared separator slot without harm.
			string[] pairs = SplitString(lines[n], seperator2);
			// Entries lacking the second separator are skipped, and parts after the second are
			// ignored: "1:2:9" stores "1" → "2".
			if(pairs == null || pairs.Length < 2) {
				continue;
			}
			
			// Dictionary.Add throws ArgumentException on a repeated key, so "1:2;1:3" fails.
			dict.Add(pairs[0], pairs[1]);
		}
		
		return dict;
	}
	
	// the string format like: "1:2;2:3;3:4"
	public static void ParseToDictionary(string rawString, char seperator1, char seperator2, out Dictionary<int, float> dict)
	{
		rawString = rawString.Trim();
		
		dict = new Dictionary<int, float>();
		
		string[] lines = SplitString(rawString, seperator1);
		int lines_length = (lines == null) ? 0 : lines.Length;
		for(int n = 0; n < lines_length; n++) {
			string[] pairs = SplitString(lines[n], seperator2);
			if(pairs == null || pairs.Length < 2) {
				continue;
			}
			
			// Unlike the string overload, both sides are parsed and throw on bad numbers;
			// duplicate keys also throw.
			dict.Add(int.Parse(pairs[0]), float.Parse(pairs[1]));
		}
	}
	
	// the string format like: "1:2;2:3;3:4"
	public static void ParseToDictionary(string rawString, char seperator1, char seperator2, out Dictionary<int, int> dict)
	{
		rawString = rawString.Trim();
		
		dict = new Dictionary<int, int>();
		
		string[] lines = SplitString(rawString, seperator1);
		int lines_length = (lines == null) ? 0 : lines.Length;
		for(int n = 0; n < lines_length; n++) {
			string[] pairs = SplitString(lines[n], seperator2);
			if(pairs == null || pairs.Length < 2) {
				continue;
			}
			
			// Same flow as the float overload, with both sides parsed as int: "1:2;2:3" gives
			// {1→2, 2→3}.
			dict.Add(int.Parse(pairs[0]), int.Parse(pairs[1]));
		}
	}

    public static void CheckDirectory(string path)
    {
        // The argument is a file path, and only its containing folder is created, including any
        // missing intermediate folders.
        string folder = Path.GetDirectoryName(path);
        if (folder != null && !Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
    }

    public static string GetGameObjectFullPath(GameObject go)
    {
        List<string> paths = new List<string>();
        Transform t = go.transform;
        paths.Add(t.name);
        while (t.parent != null)
        {
            t = t.parent;
            // Each ancestor name is inserted at the front, so a leaf Button under Panel under Root
            // gives "Root/Panel/Button".
            paths.Insert(0, t.name);
        }
        return string.Join("/", paths.ToArray());
    }

	public static void ClearChildren(Transform container)
	{
		// A null or destroyed container gives a count of 0, so the call does nothing.
		int len = container ? container.childCount : 0;
		for (int i = len - 1; i >= 0; i--)
		{
			var child = container.GetChild(i);
			// Destroy takes effect only at the end of the frame, so each child is detached first;
			// the container then reports no children immediately.
			child.parent = null;
			UnityEngine.GameObject.Destroy(child.gameObject);
		}
	}

    /// <summary>
    /// On success, result is a string or byte[] depending on returnString; on failure, it is the
    /// error text.
    /// </summary>
    public delegate void RequestCallback(bool success, object result);

    /// <summary>
    /// Coroutine that retries up to retryTime extra times (4 attempts with the default 3) and waits
    /// frame by frame in unscaled time, so Time.timeScale does not affect the timeout. Timed-out
    /// requests are set aside instead of disposed and cleaned up after the callback. The loop flag
    /// also ends the loop when retries run out, so it means "done", not always "succeeded".
    /// </summary>
    public static IEnumerator SendRequest(string url, WWWForm param, bool returnString, RequestCallback resultCallback = null, float timeOut = 5, int retryTime = 3)
    {
        List<WWW> recycleList = null;
        bool sendSuccess = false;
        while (!sendSuccess)
        {
            WWW www = param == null ? new WWW(url) : new WWW(url, param);
            float startTime = Time.unscaledTime;
            while (www != null && !www.isDone)
            {
                if (Time.unscaledTime - startTime >= timeOut)
                {
                    // The capacity retryTime + 1 equals the most attempts that can time out.
                    recycleList = recycleList ?? new List<WWW>(retryTime + 1);
                    recycleList.Add(www);
                    www = null;
                    break;
                }
                else
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            // A timed-out attempt has www set to null, so it reports "Request timeout" instead of
            // a transport error.
            string errorText = www != null ? www.error : "Request timeout";
            sendSuccess = string.IsNullOrEmpty(errorText);
            if (!sendSuccess)
            {
                if (www != null)
                {
                    www.Dispose();
                }
                if (retryTime > 0)
                {
                    retryTime--;
                }
                else if (resultCallback != null)
                {
                    // Ends the loop after retries are exhausted and reports the last error text to
                    // the callback.
                    sendSuccess = true;
                    try
                    {
                        resultCallback(false, errorText);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError(ex.ToString());
                    }
                }
                else
                {
                    sendSuccess = true;
                }
            }
            else if (resultCallback != null)
            {
                object result;
                if (returnString)
                {
                    // Text or bytes are read before Dispose, because the request's data is
                    // released once it is disposed.
                    result = www.text;
                }
                else
                {
                    result = www.bytes;
                }
                www.Dispose();
                // A throwing callback is only logged, so the coroutine still reaches the cleanup
                // of timed-out requests.
                try
                {
                    resultCallback(true, result);
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.ToString());
                }
            }
            else
            {
                www.Dispose();
            }
        }
        int recycleCount = recycleList != null ? recycleList.Count : 0;
        for (int i = 0; i < recycleCount; i++)
        {
            WWW www = recycleList[i];
            // Yielding a WWW suspends the coroutine until that request finishes, so each set-aside
            // request is disposed only after it completes; the callback has already run by then.
            yield return www;
            www.Dispose();
            recycleList[i] = null;
        }
        if (recycleCount > 0)
        {
            recycleList.Clear();
        }
    }

	public static byte[] ReadStreamingAsset(string relativePath)
	{
		return null;
	}

    public static int ParseApkVersionToNumber(string version)
    {
        // "1.2.3" becomes 1*10000 + 2*100 + 3 = 10203; input without a dot, or without exactly
        // three parts, gives int.MaxValue, and a non-numeric part throws.
        if (version.Contains("."))
        {
            int[] array = SplitStringToIntArray(version, '.');
            if (array != null && array.Length == 3)
            {
                return array[0] * 10000 + array[1] * 100 + array[2];
            }
        }
        return int.MaxValue;
    }

    public static int GetAppVersionNumber(string version)
    {
        const int Basis = 10000;
        // Same encoding as ParseApkVersionToNumber ("2.5.13" gives 20513), but a null, empty,
        // malformed or non-numeric version yields 0 instead of int.MaxValue or an exception.
        int appVersionNum = 0;
        if (!string.IsNullOrEmpty(version))
        {
            string[] strArray = version.Split('.');
            if (strArray.Length == 3)
            {
                try
                {
                    int part1 = int.Parse(strArray[0]) * Basis;
                    int part2 = int.Parse(strArray[1]) * 100;
                    int part3 = int.Parse(strArray[2]);
                    appVersionNum = part1 + part2 + part3;
                }
                catch (System.Exception)
                {
                }
            }
        }
        return appVersionNum;
    }

    /**
     * 成倍扩充容量(2倍)
     */
    public static void SetCapacity<T>(ref T[] arr, int multiple = 2) where T : struct
    {
        // Array.Resize copies into a new array and replaces the caller's reference; a zero-length
        // array stays empty because 0 * multiple is 0.
        Array.Resize<T>(ref arr, arr.Length * multiple);
    }

    public static void Normalize(ref float x, ref float y) 
    {
        // When both components are 0 the length is 0, and 0/0 turns both into NaN.
        float dis = Mathf.Sqrt(x * x + y * y);
        x = x / dis;
        y = y / dis;
    }

    public static float Magnitude(float x, float y)
    {
        return Mathf.Sqrt(x * x + y * y);
    }

    public static float  AngleToRad(float angle)
    {
        // The remainder is taken first and keeps the sign: 450 becomes 90 and then π/2, while -90
        // gives -π/2.
        return angle % 360 * Mathf.PI / 180;
    }

    public static float  GetRoot(float b, float c)
    {
        // Treats the equation as x² + b·x + c = 0. For b = -3 and c = 2, the discriminant is 1 and
        // the larger root (3 + 1) / 2 = 2 is returned. A negative discriminant returns -b/2 and a
        // zero discriminant returns 0.
        float result = b * b - 4 * c;
        if (result < 0)
            return -b / 2;
        else if (result == 0)
            return 0;
        else
            return (-b + Mathf.Sqrt(result)) / 2;
    }

    public static float GetLeftRoot(float b, float c)
    {
        // Smaller root of x² + b·x + c = 0: for b = -3 and c = 2 it gives (3 - 1) / 2 = 1; a
        // negative discriminant gives NaN from Mathf.Sqrt.
        return (-b - Mathf.Sqrt(b * b - 4 * c)) / 2;
    }

    public static string AssetsPath
    {
        get
        {
            // Android and iOS use the writable persistent data folder; every other platform, the
            // editor included, uses the streaming assets folder.
            if (Application.platform == RuntimePlatform.Android)
            {
                return Application.persistentDataPath;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return Application.persistentDataPath;
            }
            else
            {
                return Application.streamingAssetsPath;
            }
        }
    }

    public static string LocalAssetsPath
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return "file://" + Application.dataPath + "/Raw";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return Application.streamingAssetsPath;
            }
            else
            {
                return Application.streamingAssetsPath;
            }
        }
    }

	public static void CheckAndroidSDCard()
	{
		// Cleared first so the check after the loop can tell whether any candidate folder was
		// created.
		GameConfig.ANDROID_SDCARD = string.Empty;
		for (int i=0; i<ANDROID_SDCARD_DIR.Length; i++)
		{
			try
			{
				string sdcardFolder = ANDROID_SDCARD_DIR[i];
				// CreateDirectory also succeeds when the folder already exists; a candidate that
				// throws is skipped silently.
				DirectoryInfo folder = Directory.CreateDirectory(sdcardFolder);
				if (folder != null)
				{
					GameConfig.ANDROID_SDCARD = sdcardFolder;
					break;
				}
			}
			catch (Exception)
			{
			}
        }
		if (GameConfig.ANDROID_SDCARD == string.Empty)
		{
			GameConfig.ANDROID_SDCARD = Application.persistentDataPath;
		}
	}

    public static Material CloneMaterial(Material material)
    {
        if (material == null)
            return null;
        // Builds a new material on the same shader and copies every property, so edits to the copy
        // leave the shared source untouched; the caller owns the new material.
        Material mt = new Material(material.shader);
        mt.name = material.name + "(clone)";
        mt.CopyPropertiesFromMaterial(material);
        return mt;
    }
    /// <summary>
    /// 生成一个随机长度为16的确认码
    /// </summary>
    public static string CreateRandomString()
    {
        string rStr = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        char[] cr = rStr.ToCharArray();
        int irt;
        string ls_obj = string.Empty;
        for (int i = 0; i < 16; i++)//设置生成的字符串的长度
        {
            // The int overload of Random.Range excludes its maximum, so indices run 0..61 over the
            // 62-character alphabet.
            irt = Random.Range(0, rStr.Length);
            ls_obj+=rStr[irt].ToString();//把获取到的随机内容保存到ls_obj
        }
        return ls_obj;
    }

    /// <summary>
    /// 返回应该旋转向的角度
    /// </summary>
    public static float UpdateAngle(float angle, float curAngle)
    {
        // Adding 720 before the remainder maps inputs down to -720 into [0, 360), since C# % keeps
        // the sign of the dividend.
        var t_angle = (angle + 720) % 360;
        var t_curAngle = (curAngle + 720) % 360;
        // The signed difference is folded into [-180, 180] to take the shorter turn: angle 10 and
        // curAngle 350 give -340, which becomes +20, so 350 + 20 = 370 and wraps to 10.
        var t_dis = t_angle - t_curAngle;
        int t_symbol=0;
        float newAngle = 0;
        if (t_dis > 0)
        {
            if (t_dis > 180)
            {
                t_dis = 360 - t_dis;
                t_symbol = -1;
                newAngle = t_curAngle + t_dis * t_symbol;
            }
            else
            {
                t_symbol = 1;
                newAngle = t_curAngle + t_dis * t_symbol; ;
            }
        }
        else
        {
            if (t_dis < -180)
            {
                t_dis = 360 + t_dis;
                t_symbol = 1;
                newAngle = t_curAngle + t_dis * t_symbol; ;
            }
            else
            {
                t_symbol = -1;
                newAngle = t_curAngle + Mathf.Abs(t_dis) * t_symbol;
            }
        }
        // The result is wrapped back into [0, 360).
        newAngle = (newAngle + 720) % 360;
        return newAngle;
    }

    public static Texture2D GetTexture(string path, int width, int height)
    {

        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
        //Seek：设置当前流的位置。
        fs.Seek(0, SeekOrigin.Begin);
        //Length ：获取用字节表示的流长度
        byte[] bytes = new byte[fs.Length];
        // The whole file is read into memory at once; a missing path throws from the FileStream
        // constructor.
        fs.Read(bytes, 0, (int)fs.Length);
        fs.Close();
        fs.Dispose();
        fs = null;

        //使用流中的数据创建一个可以在游戏场景中辉煌信使用的Texture2D
        Texture2D texture = new Texture2D(width, height);
        // LoadImage decodes PNG or JPG data and resizes the texture to the image, so width and
        // height only set the size before loading.
        texture.LoadImage(bytes);
        return texture;
    }


    public static void OpenOtherUI(int uitype)
    {

        // Codes 1 to 11 each open one panel; any other code does nothing.
        switch (uitype)
        { 
            //开启库房的界面
            case 1:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox, FrameBase.UIAnchorType.Center, false, false, null);
                break;

            //开启抽奖的界面
            case 2:

                //当前没有开启面板则开启获取符文面板
                if (PopGetRuneProxy.Instance == null)
                {
                      // The rune popup opens only when none exists yet, and the draw panel below
                      // opens either way.
                      FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowPopUI<PopGetRuneProxy>(UI_SkinID.UI_PopGetRune, null);
                }

                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<RuneCjProxy>(UI_SkinID.UI_LuckyCJ, FrameBase.UIAnchorType.Center, false, false, null);
                break;
            //开启符文界面
            case 3:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<RuneProxy>(UI_SkinID.UI_Rune, FrameBase.UIAnchorType.Center, false, false, null);
                break;

            //开启商店面板
            case 4:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<ShopProxy>(UI_SkinID.UI_Shop, FrameBase.UIAnchorType.Center, false, false, null);
                break;

            //开启对战面板
            case 5:
                MenuViewProxy.Instance.OpenDuiZhan();
                break;


            //开启充值面板
            case 6:
                // Codes 6 and 10 open the same pay panel but pass different load-complete
                // callbacks, so each selects a different button once the panel is loaded.
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, FrameBase.UIAnchorType.Center, false, true, InitPayPanel);
                break;


            //开启每周宝箱
            case 7:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<EveryWeekBoxProxy>(UI_SkinID.UI_EveryWeekBox, FrameBase.UIAnchorType.Center, false, false, null);
                break;

            //开启分享下载界面
            case 8:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<SocialProxy>(UI_SkinID.UI_SocialPanel, FrameBase.UIAnchorType.Center, false, false, null);
                break;

            //开启活动界面
            case 9:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<ActivityPanelProxy>(UI_SkinID.UI_Activity, FrameBase.UIAnchorType.Center, false, true, null);
                break;

            //开启充值卡界面
            case 10:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, FrameBase.UIAnchorType.Center, false, true, InitPayPanel2);
                break;
            //开启签到活动
            case 11:
                FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.ShowUI<SignInProxy>(UI_SkinID.UI_SignIn, FrameBase.UIAnchorType.Center, false, true, null);
                break;
            default:
                break;
        }
    }

    private static FrameBase.UIManager.UILoadOverDelegate em = null;
    /// <summary>
    /// Load-complete callback for code 6 that passes 2 to SetBtn; InitPayPanel2 differs only in
    /// passing 1.
    /// </summary>
    private static void InitPayPanel(FrameBase.UIInfo info)
    {
        PayPanelProxy.Instance.SetBtn(2);
    }


    private static FrameBase.UIManager.UILoadOverDelegate en = null;
    /// <summary>
    /// 开启充值卡界面
    /// </summary>
    private static void InitPayPanel2(FrameBase.UIInfo info)
    {
        PayPanelProxy.Instance.SetBtn(1);
    }
} 
