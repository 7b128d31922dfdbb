using UnityEngine;

public class PoolableObject : MonoBehaviour{

	protected ObjectPool<PoolableObject> pPool = null;

	public virtual void Create( ObjectPool<PoolableObject> pool ) {
		//전달받은 것을 자신의 Pool로 사용합니다.
		//Dispose를 하면 이 Pool로 돌아오므로, 신중하게 해당 Pool을 전달해 주어야 합니다.
		pPool = pool;
		gameObject.SetActive (false); //Pool로 증명되었으니, 이제 꺼진 상태로 대기합니다.
	}

	public virtual void Dispose() {
		//이 Prototype는 만들어진 Pool에게 송환됩니다.
		pPool.PushObject( this );
	}
	
	/// <summary>
	/// Empty hooks for subclasses; Coin calls them from OnEnable and OnDisable.
	/// </summary>
	public virtual void _OnEnableContents() {
	}
	public virtual void _OnDisableContents() {
	}
}
