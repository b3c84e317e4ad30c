using UnityEngine;

// Goes back where it started on a retry from the start, as a Balloon does.
public class CrashedObject : Balloon {}
