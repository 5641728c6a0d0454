/*
 * Groups ErrorIndex values into categories, so a caller can test with one call for a LINE user
 * that was not found or for any item cooltime failure.
 */
using UnityEngine;

public static class ErrorIndexExtMethod {
	public static bool IsLineInvalid(this ErrorIndex e) {
		return (e == ErrorIndex.LINE_PLATFORM_USER_NOT_FOUND)
		;
	}
	public static bool IsCooltimeError(this ErrorIndex e) {
		return (e == ErrorIndex.ITEM_COOLTIME_ITEM_VALIDATION_FAIL) ||
			   (e == ErrorIndex.ITEM_COOLTIME_ITEM_TRIGGER_NOT_FOUND) ||
			   (e == ErrorIndex.ITEM_OWN_COOLTIME_ITEM_IS_FULL) ||
			   (e == ErrorIndex.ITEM_COOLTIME_IS_NOT_REACHED) ||
			   (e == ErrorIndex.ITEM_COOLTIME_ITEM_NOT_FOUND)
		;
	}
}
