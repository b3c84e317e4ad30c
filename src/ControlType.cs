using UnityEngine;

// The level's buttons: A = steer and drive, B = tilt to steer, C = drives by itself.
public enum ControlType { A = 1, B = 2, C = 3 }
