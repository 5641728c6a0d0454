/*
 * Adds nothing to FeverUI; its flag and activation helpers apply directly.
 */
using UnityEngine;
using common.util;

public class Fever_F : FeverUI {

}
