using UnityEngine;
using OptimizeLoop;
using common.util;

public class Fever_F : FeverUI {

}
