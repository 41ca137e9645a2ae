using UnityEngine;

public class DeployButton : MonoBehaviour
{
	public int num;

	public NetworkManager networkManager;

	void OnClick ()
	{
		// NetworkManager refuses the deploy unless robot num exists and there is watt enough.
		networkManager.Deploy (num);
	}
}
