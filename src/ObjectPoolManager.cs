/*
 * Keeps a single scene-wide instance that builds a pool of Coin objects on Start and disposes of
 * the pool on destroy. A second instance destroys its own GameObject in Awake.
 */
using UnityEngine;

public class ObjectPoolManager : MonoBehaviour {
	private static ObjectPoolManager singleton;

	public Coin coin;
	public Transform coinParent;

	public ObjectPool<PoolableObject> coinPool = new ObjectPool<PoolableObject> ();

	public static ObjectPoolManager GetInstance() {
		return singleton;
	}

	// Use this for initialization
	void Start () {
		// The factory reads the coinPool field when it runs, after this assignment, so each Coin
		// is bound to this pool and not to the field initializer's.
		coinPool = new ObjectPool<PoolableObject>(10, ()=>{
			Coin c = (Coin)Instantiate(coin);
			c.Create( coinPool );
			return c;
			});
		coinPool.Allocate();
	}

	void Awake() {
		if(singleton != null && singleton != this) {
			GameObject.Destroy(this.gameObject);
		} else {
			singleton = this;
		}
	}

	void OnDestroy()
	{
		this.coinPool.Dispose ();
		if(singleton == this) singleton = null;
	}
}
