/*
 * Pressing key_screenshot starts a coroutine that waits for the end of the frame, so rendering is
 * finished, then copies the whole screen into an RGB texture, encodes it as PNG and writes it to
 * SavedScreen.png in the folder above Application.dataPath.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

[Serializable]
public class si_screen_shot : MonoBehaviour
{
	public si_screen_shot()
	{
		this.key_screenshot = KeyCode.Print;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(this.key_screenshot))
		{
			this.StartCoroutine_Auto(this.save_screen());
		}
	}

	public virtual IEnumerator save_screen()
	{
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		tex.Apply();
		byte[] bytes = tex.EncodeToPNG();
		UnityEngine.Object.Destroy(tex);
		string path = Application.dataPath + "/../SavedScreen.png";
		// FileMode.Create overwrites the file, so each shot replaces the previous one.
		FileStream fileStream = new FileStream(path, FileMode.Create);
		BinaryWriter binaryWriter = new BinaryWriter(fileStream);
		binaryWriter.Write(bytes);
		binaryWriter.Close();
		fileStream.Close();
		yield break;
	}

	public KeyCode key_screenshot;
}
