/*
 * Serializable response adding no fields to those of ResBase.
 */
using System;

[Serializable]
public class ResBoastFriend : ResBase
{
}
