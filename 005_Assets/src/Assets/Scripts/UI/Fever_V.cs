/*
 * An empty FeverUI subclass using the base flag and activation helpers.
 */
using UnityEngine;
using common.util;

public class Fever_V : FeverUI {}
