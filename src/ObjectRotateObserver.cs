/*
 * Turns the target transform's forward toward a target direction at up to rotateSpeed degrees per
 * second. It does nothing while that direction is zero.
 */
using Quantum;
using UnityEngine;

public class ObjectRotateObserver : QuantumCallbacks
{
	[SerializeField] private EntityView entityView;

	[SerializeField] private Transform targetTransform;

	[SerializeField] private float rotateSpeed = 0;

	private Vector3 targetDirection = Vector3.zero;

	private EntityRef entityRef;


	void Start()
	{
		entityRef = entityView.EntityRef;
	}


	void Update()
	{
		if (targetDirection == Vector3.zero)
		{
			return;
		}


		// A max magnitude delta of 0 keeps the forward vector's length unchanged.
		targetTransform.forward = Vector3.RotateTowards(targetTransform.forward, targetDirection,
			Mathf.Deg2Rad * rotateSpeed * Time.deltaTime, 0);
	}
}
