/*
 * In party mode, shows one child slot per joined user and gives it the cached material for that
 * user's ID, drawn with a transparent vertex-color shader; in other modes the slots are left as
 * they are.
 */
using UnityEngine;

public class PartyMembers : MonoBehaviour
{
	/// <summary>
	/// Slots Party01 to Party07, filled in Start only in party mode.
	/// </summary>
	private UnityEngine.GameObject[] partyMembers = new UnityEngine.GameObject[7];
	
	private TCPPacketController packetController;
	private ImageURLManager manager;
	
	private string no;
	private Shader shader1;
	
	// Use this for initialization
	void Start()
	{
        if (GameInfo.GetInstance().gameMode == GameInfo.GameMode.GM_Party)
		{
			shader1 = Shader.Find("Mobile/Transparent/Vertex Color");
			partyMembers[0] = transform.FindChild("Party01").gameObject;
			partyMembers[1] = transform.FindChild("Party02").gameObject;
			partyMembers[2] = transform.FindChild("Party03").gameObject;
			partyMembers[3] = transform.FindChild("Party04").gameObject;
			partyMembers[4] = transform.FindChild("Party05").gameObject;
			partyMembers[5] = transform.FindChild("Party06").gameObject;
			partyMembers[6] = transform.FindChild("Party07").gameObject;
			
			packetController = TCPPacketController.Instance;
			
			// All seven slots are hidden first, so only slots for joined users end up shown.
			for(int i = 0; i < 7; i++)
			{
				partyMembers[i].SetActive(false);
			}
			
			// Slot i shows the i-th entry of the join list.
			for(int i = 0; i < packetController.m_JoinUserInfoList.Count; i++)
			{
				partyMembers[i].SetActive(true);
				PTROOMJOINUSERINFO userInfo = packetController.m_JoinUserInfoList[i];
				
				no = Defines.Get_String(userInfo.szID);
				
				manager = ImageURLManager.Instance;
				// A user with no cached material keeps the slot's existing material.
				if(manager.MaterialDic.ContainsKey(no))
				{
					partyMembers[i].GetComponent<Renderer>().material = manager.MaterialDic[no];
					// The shader is set after the material is assigned, so the slot draws with the
					// shader found in Start.
					partyMembers[i].GetComponent<Renderer>().material.shader = shader1;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
