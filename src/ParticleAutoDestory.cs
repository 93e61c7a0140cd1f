using UnityEngine;

/// <summary>
/// Destroys its effect object m_fDestoryTime seconds after it starts, calling OnDestroy first.
/// Turning the component off (or removing it) keeps the effect.
/// </summary>
public class ParticleAutoDestory : MonoBehaviour
{
	public delegate void OnParticleDestory(GameObject objParticle);

	public float m_fDestoryTime = 0.0f;
	public OnParticleDestory OnDestroy = null;
	private float m_fPassTime = 0.0f;

	void Update()
	{
		if (m_fDestoryTime <= 0.0f)
			return;
		m_fPassTime += Time.deltaTime;
		if (m_fPassTime < m_fDestoryTime)
			return;
		enabled = false;
		if (OnDestroy != null)
		{
			OnDestroy(gameObject);
		}
		Destroy(gameObject);
	}
}
