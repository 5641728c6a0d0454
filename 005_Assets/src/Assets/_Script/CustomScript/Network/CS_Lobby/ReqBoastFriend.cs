/*
 * Request payload with no fields beyond those inherited from ReqBase.
 */
using UnityEngine;

public class ReqBoastFriend : ReqBase
{
	
};
