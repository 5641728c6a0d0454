/*
 * Inherits all of FeverUI's flag and activation behaviour without adding anything.
 */
using UnityEngine;

public class Fever_E2 : FeverUI {
}
