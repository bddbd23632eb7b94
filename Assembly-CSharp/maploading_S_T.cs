/*
 * Drives the store panel. On Start it reads maploading.storeopen: 1 or 2 slides storeload to x =
 * 0, and 2 also opens the in-app panel through StoreKitCallback, after which the flag returns to
 * 0. map() slides the panel out to x = 30 and store() brings it back. Pressing Escape while the
 * panel is in view and no popup blocks it loads "01_main".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class maploading_S_T : MonoBehaviour
{
	public GameObject loading;
	public GameObject storeload;
	public SmoothMoves.BoneAnimation aniclip;
	public Material oneMaterial;
	public Material  twoMaterial;
	public GameObject goCashPannel;
	/// <summary>
	/// Escape is ignored while this is true; every assignment here sets it true.
	/// </summary>
	public bool  pannelOnCheck;
	
	
	
	public void Start()
	{
		// Looked up by object name on each Start, though only the storeopen == 2 branch uses it.
		StoreKitCallback storekit  = (StoreKitCallback)GameObject.Find("StoreKitCallback").GetComponent(typeof(StoreKitCallback));
		
		
		// 메인 -> 상점 이동
		if(maploading.storeopen == 1)
		{
			Vector3 target = storeload.transform.position;
			target.x = 0;
			storeload.transform.position = target;
			
			maploading.storeopen = 0;
			pannelOnCheck = true;
		}
		
		// 맵 -> 상점 이동
		else if(maploading.storeopen == 2)
		{
			// 상점이동 초기화
			Vector3 target2 = storeload.transform.position;
			target2.x = 0;
			storeload.transform.position = target2;
			
			storekit.InappPanelOpen();
			
			maploading.storeopen = 0;
			pannelOnCheck = true;
		}
		
		
	}
	
	
	public void Update()
	{
		// 상점+ PopUp 창 Open 시 상점 Esc 방지
		if(storeload.transform.position.x <= 0 && !goCashPannel.active && !pannelOnCheck)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				main();
				return ;
			}
		}
	}
	
	// 스테이지1로 이동
	public IEnumerator LoadingPlay()
	{
		AsyncOperation async = Application.LoadLevelAsync("03_play");
		yield return async;
	}

	

	
	// 맵으로 이동
	public void map()
	{
		// 상점창을 밖으로 날려버린다.
		Vector3 move = storeload.transform.position;
		move.x = 30;
		storeload.transform.position = move;
		
		// Stopping by name first restarts the 0.2 second timer on repeated calls instead of
		// stacking coroutines.
		StopCoroutine("EscapePannelOff");
		StartCoroutine("EscapePannelOff");
	}
	
	public IEnumerator EscapePannelOff()
	{
		// 0.2초가 지난 뒤 팝업창 오픈
		yield return new WaitForSeconds(0.2f);
		
		pannelOnCheck = true;
	}
	
	public IEnumerator LoadingMap()
	{
		AsyncOperation async = Application.LoadLevelAsync("02_map");
		yield return async;
	}
	
	// 상점으로 이동
	public void store()
	{
		// 상점창을 다시 불러 온다
		Vector3 target = storeload.transform.position;
		target.x = 0;
		storeload.transform.position = target;
		pannelOnCheck = true;
	}
	
	
	
	// 메인으로 이동
	public void main()
	{
		// 로딩 on
		this.loading.SetActiveRecursively(true);
		// 애니메이션 시킨다.
		aniclip.SwapMaterial(oneMaterial, twoMaterial);
		// Same loading animation as the title screen, started before the async load of "01_main".
		aniclip.CrossFade("fly");
		
		
		// 씬 호출
		StartCoroutine(LoadingMain());
	}
	
	public IEnumerator LoadingMain()
	{
		AsyncOperation async = Application.LoadLevelAsync("01_main");
		yield return async;
	}
	


	public void Main()
	{}
}
