/*
 * Abstract base declaring start, success and failure callbacks for triggers.
 */
using UnityEngine;

public abstract class TriggerSuccessFailureController : MonoBehaviour
{
	public abstract void Success();
	public abstract void Failure();
	public abstract void TriggerStart();
}
