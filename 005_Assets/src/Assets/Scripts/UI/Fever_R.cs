using UnityEngine;
using OptimizeLoop;

public class Fever_R : FeverUI {
}
