/*
 * Sets up two middleground groups and spaces the second after the first. Init finds both groups,
 * caches their components and calls each group's Init, which fills their `mbg` arrays. InitPostion
 * needs those arrays, so it must come after Init.
 */
using UnityEngine;

/// <summary>
/// 중간 백그라운드 매니저 역할
/// </summary>
public class MiddlegroudManager : MonoBehaviour
{
	private Vector3 tempVector3;
	float sum;

	public MiddleGroup[] middleGroup = new MiddleGroup[2];
	private GameObject[] MiddleGroupObj = new GameObject[2];

	#region Start() & Init()

	public void Init()
	{
		MiddleGroupObj[0] = transform.FindChild("MiddleGroup1").gameObject;
		MiddleGroupObj[1] = transform.FindChild("MiddleGroup2").gameObject;

		middleGroup[0] = MiddleGroupObj[0].GetComponent<MiddleGroup>();
		middleGroup[1] = MiddleGroupObj[1].GetComponent<MiddleGroup>();

		// Initializing the groups here is what makes `mbg` usable in InitPostion.
		middleGroup[0].Init();
		middleGroup[1].Init();
	}

	public void InitPostion()
	{
		// The second group is positioned only when the first group's first image has ChangeCheck
		// set. Otherwise positions are left unchanged.
		if (middleGroup[0].mbg[0].ChangeCheck == true)
		{
			sum = 0;

			for (int i = 0; i < 3; ++i)
			{
				sum += middleGroup[0].mbg[i]._ImageW;
			}

			tempVector3 = MiddleGroupObj[0].transform.position;
			// y and z are copied from group 1, and x is 150 plus ten times the summed widths.
			// Widths of 30, 40 and 50 give x = 1350.
			tempVector3.x = 150 + sum * 10;
			MiddleGroupObj[1].transform.position = tempVector3;
		}
	}

	void Start()
	{
	}

	void Update()
	{
	}

	#endregion
}
