/*
 * A FeverUI subclass with no members of its own.
 */
using UnityEngine;

public class Fever_R : FeverUI {
}
