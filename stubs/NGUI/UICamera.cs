// Stand-in for NGUI's UICamera: the UI camera, and delivery of NGUI's events (OnClick, OnPress, OnDrag...) by name.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> list = new List<UICamera>();

	// The Camera on the first enabled, active UICamera's object.
	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera uc in list)
				if (uc != null && uc.enabled && uc.gameObject.activeInHierarchy) return uc.GetComponent<Camera>();
			return null;
		}
	}

	// Sends funcName(obj) to the components of go, if go is active in the hierarchy.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	protected virtual void OnEnable() { if (!list.Exists(c => ReferenceEquals(c, this))) list.Add(this); }
	protected virtual void OnDisable() { list.RemoveAll(c => ReferenceEquals(c, this)); }
	protected virtual void OnDestroy() { list.RemoveAll(c => ReferenceEquals(c, this)); }
}
