using UnityEngine;

public enum CutsceneCameraTransform
{
	AGR2_MAINMENU,
}

public class csGranRun : MonoBehaviour
{
	public static csGranRun Instance;

	public GameObject Character;
	public Transform MainCamera;
	// The camera's place for each CutsceneCameraTransform, in the enum's order.
	public Transform[] CameraTransforms;

	void Awake()
	{
		Instance = this;
	}

	// The character's own model is not part of the menus: a blank object named after it stands
	// in its place.
	public void CreateCharacter(bool inRun, bool inMenu)
	{
		Destroy(Character);
		Character = new GameObject(CharacterData.GetDataForID(PlayerData.CharacterSelected).Name);
		Character.transform.parent = transform;
	}

	public void ApplyInstantCameraTransform(CutsceneCameraTransform cameraTransform, bool instant)
	{
		MainCamera.position = CameraTransforms[(int)cameraTransform].position;
	}
}
