using UnityEngine;

/** @file UVAnimationTiling.cs */  
/** 	\addtogroup Graphics		
	@{ */

/** \brief                                                               
	2D 스프라이트를 이용해서 애니메이션을 supporting하는 UVAnimation 클래스.  

	한 장의 텍스쳐(혹은 타일)은 각각의  프레임이 그리드 배열로 표현될 수 있어야 한다.<br>
	2D 텍스쳐 애니메이션이 될 오브젝의  mesh renderer에 이 클래스를  첨부하면,  시간에 따라<br>
	적절한 전환을 하며 animate한다.<br>

	애니메이션 rate을 조절하기 위해선, initAnimation의 AnimationTime을 조절해라:<br>
	\code
	uvAnimation.initAnimation(gameObject, img_Anim, 10, 5, 0.2f);
	\endcode

	위의 라인은, 플레이어의 머리 texture애니메이션에 대한 초기화 라인이다.<br>
	프레임들이 배열된 실제 sprite map은 전체 10개의 프레임이 한 줄에 5개씩 배열됐다.<br>
	이는 전체 0.2초의 글로벌 애니메이션 deltaTime을 만든다.<br>

	\date    2014-02-25 객체지향 프로그래밍 소스  */
public class UVAnimation : MonoBehaviour 
{
	//! 컨트롤되는 게임 오브젝트
	private GameObject controlObject;	
	/**  만약 오브젝트의  controller 조각들이 null은 아닌데, 보여지지 않는다면, 이 클래스내의 이 변수가 null인지 체크해보자	*/
	private Texture texture;

	//! sprite map당 최대 프레임 수
	private int maxFrameNum;
	//! 한 줄당 프레임 수 
	private int rowFrameNum;
	//! 한 세로당 프레임 수 
	private int columnFrameNum;

	//! sprite 애니메이션 시간
	private float animationTime;
	//! 마지막 체인지 애니메이션 시간
	private float lastChangeTextureTime;

	//! 역방향 재생 여부
	private bool isReverse;

	//! 프레임 시간
	private float frameTime;
	//! 현재 프레임 번호
	private int crrFrame;
	
	//! 현재  애니메이션 상태
	private int crrAnimationState = 0;
	
	//! 초기화 여부
	private bool isInit = false;

	//! 반복 횟수
	private int loopCount;

	//! 스톱해야할  프레임
	private int wantStopFrame = -2;

	
	//! 텍스처  오프셋
	private Vector2	 crrOffSet;
	//! 텍스처  타일
	private Vector2	 crrTiling;
	
	//! 중지시킬 프레임 설정 및 접근 함수
	public int WantStopFrame
	{
		set { wantStopFrame = value; }
		get { return wantStopFrame; }
	}
	//! 프레임 시간 접근 함수
	public float FrameTime
	{
		set { frameTime = value; }
		get { return frameTime; }
	}

	public int CrrAnimationState
	{
		set { crrAnimationState = value; }
		get { return crrAnimationState; }
	}

	//! 360페이지 12라인
	public void initAnimation(GameObject t_Object, Texture t_Texture, int t_MaxFrameNum, int t_RowFrameNum, float t_AnimationTime)
	{
		controlObject = t_Object;
		texture = t_Texture;
		maxFrameNum = t_MaxFrameNum;
		rowFrameNum = t_RowFrameNum;
		animationTime = t_AnimationTime;

		// Frames are laid out rowFrameNum per row, so the grid has maxFrameNum / rowFrameNum rows;
		// integer division drops a partial last row, and rowFrameNum of 0 throws. Example: 10
		// frames, 5 per row gives tiling (0.2, 0.5) and, with 0.2 s total, frameTime 0.04 s.
		columnFrameNum = maxFrameNum / rowFrameNum;
		crrTiling.x = 1.0f / rowFrameNum;
		crrTiling.y = 1.0f / (maxFrameNum / rowFrameNum);
		frameTime = animationTime / maxFrameNum;

		crrAnimationState = 0;
		lastChangeTextureTime = 0;

		isInit = true;
	}


	//! 360페이지  12라인 코드
	public void initAnimation(GameObject t_Object, Texture t_Texture, int t_MaxFrameNum, int t_RowFrameNum, float t_AnimationTime, bool t_reverse)
	{
		controlObject = t_Object;
		texture = t_Texture;
		maxFrameNum = t_MaxFrameNum;
		rowFrameNum = t_RowFrameNum;
		animationTime = t_AnimationTime;

		columnFrameNum = maxFrameNum / rowFrameNum;
		crrTiling.x = 1.0f / rowFrameNum;
		crrTiling.y = 1.0f / (maxFrameNum / rowFrameNum);
		frameTime = animationTime / maxFrameNum;

		crrAnimationState = 0;
		lastChangeTextureTime = 0;

		isInit = true;
		isReverse = t_reverse;
	}

	//! 360페이지 12라인 - 무한 루프 at 0' indexed frame
	public void start()
	{
		// State 2 means playing; calling start again while playing keeps the current frame and
		// loop count.
		if (crrAnimationState == 2)
			return;

		// A negative loop count means loop forever.
		loopCount = -1;

		if(!controlObject)
			return;

		controlObject.renderer.material.SetTexture("_MainTex", texture);
		
		crrOffSet.x = 0;
		crrOffSet.y = 0;
		crrTiling.x = 1.0f / rowFrameNum;
		crrTiling.y = 1.0f / (maxFrameNum / rowFrameNum) ;

		crrFrame = 0;
		controlObject.renderer.material.SetTextureScale("_MainTex", crrTiling);
		controlObject.renderer.material.SetTextureOffset("_MainTex", crrOffSet);

		crrAnimationState = 2;
	}
	
	//! 반복 횟수를 설정할 수 있는 start()
	public void start(int t_LoopCount)
	{
		// Unlike start(), this overload never checks controlObject, so it needs initAnimation to
		// have run with a live object.
		if (crrAnimationState == 2)
			return;

		loopCount = t_LoopCount;

		controlObject.renderer.material.SetTexture("_MainTex", texture);
		
		crrOffSet.x = 0;
		crrOffSet.y = 0;
		crrTiling.x = 1.0f / rowFrameNum;
		crrTiling.y = 1.0f / (maxFrameNum / rowFrameNum) ;
		
		crrFrame = 0;
		controlObject.renderer.material.SetTextureScale("_MainTex", crrTiling);
		controlObject.renderer.material.SetTextureOffset("_MainTex", crrOffSet);
		
		crrAnimationState = 2;
	}	
	
	//! 지정한 프레임(frame)에서 애니메이션이 시작되는 start()
	public void start(int t_LoopCount, int startFrame)
	{
		if (crrAnimationState == 2)
			return;

		// Each finished pass decrements a positive count; when it reaches 0 the animation stops.
		loopCount = t_LoopCount;

		controlObject.renderer.material.SetTexture("_MainTex", texture);
		
		crrTiling.x = 1.0f / rowFrameNum;
		crrTiling.y = 1.0f / (maxFrameNum / rowFrameNum) ;

		crrOffSet.x = crrTiling.x * (startFrame % rowFrameNum);
		// UV origin is bottom-left, so the row is counted from the bottom. Example: 10 frames, 5
		// per row, frame 2 gives (10-2-1)/5 = 1, offset y 0.5, the top row.
		int curColumn = (maxFrameNum - startFrame - 1) / rowFrameNum;
		crrOffSet.y = crrTiling.y * curColumn;

		crrFrame = startFrame;
		controlObject.renderer.material.SetTextureScale("_MainTex", crrTiling);
		controlObject.renderer.material.SetTextureOffset("_MainTex", crrOffSet);
		
		crrAnimationState = 2;
	}

	//! 매개 변수의 frame으로 멈추도록
	public void stopToFrame(int frame)
	{
		// The parameter is 1-based; it is converted to a 0-based frame here.
		frame--;
		if (maxFrameNum < frame) return;
	
	
		// stop() resets crrFrame to 0 and state to 0, then the offset below shows the requested
		// frame instead of frame 0.
		stop();

		crrTiling.x = 1.0f / rowFrameNum;
		crrTiling.y = 1.0f / (maxFrameNum / rowFrameNum) ;
		
		crrOffSet.x = crrTiling.x * (frame % rowFrameNum);
		int curColumn = (maxFrameNum - frame - 1) / rowFrameNum;
		crrOffSet.y = crrTiling.y * curColumn;
		
		
		if(!controlObject)
			return ;

		controlObject.renderer.material.SetTextureOffset("_MainTex", crrOffSet);
	}

	//! 애니메이션을 정지하고 0번 프레임으로 되돌림
	public void stop()
	{
		// Already stopped: the offset is left as it is, which keeps a frame set by stopToFrame.
		if (crrAnimationState == 0) 
			return;
			
		crrOffSet.x = 0;
		crrOffSet.y = 0;
		crrTiling.x = 1.0f / rowFrameNum;
		crrTiling.y = 1.0f / (maxFrameNum / rowFrameNum) ;
		
		crrFrame = 0;

		crrAnimationState = 0;
	}
	
	//! 360페이지 [pause()함수] 참고, 현재 frame에서 멈춤
	public void pause()
	{
		// State 1 keeps the current frame; Update only advances while the state is above 1.
		crrAnimationState = 1;
	}
	
	//! 360페이지 [pause()함수] 참고, frame 멈춘 곳에서 다시 재생할 수 있음
	public void play()
	{
		// State 3 resumes from the paused frame without resetting it, unlike start().
		crrAnimationState = 3;
	}

//! 360페이지 맨 하단 참고 
	void Update()
	{
		// If something else swaps the material's main texture, this animation stops instead of
		// overwriting it.
		if (isInit)
		{
			if (texture != controlObject.renderer.material.GetTexture("_MainTex"))
				stop();
		}
	
	
		// A loop count of 0 stops the animation every frame; start() sets -1 so it is not caught
		// here.
		if(loopCount == 0) 
			stop();
	


		// States 2 (started) and 3 (resumed) both advance frames.
		if(crrAnimationState > 1)
		{
			if(!isReverse)
			{
				// 애니메이션 시간 체크
				if ( lastChangeTextureTime + frameTime < Time.time )
				{
					// 텍스쳐 오프셋 계산
					crrOffSet.x = crrTiling.x * (crrFrame % rowFrameNum);
					// The offset is applied for crrFrame before it is advanced, so the frame shown
					// is the one before the increment.
					int curColumn = (maxFrameNum - crrFrame - 1) / rowFrameNum;
					crrOffSet.y = crrTiling.y * curColumn;
					
					// 텍스쳐 오프셋 적용
					if(!controlObject)
						return ;
					controlObject.renderer.material.SetTextureOffset("_MainTex", crrOffSet);
					
					// 다음 프레임으로 이동하기 위해 시간 측정
					lastChangeTextureTime = Time.time;
					
					// 다음 프레임
					crrFrame++;

					// 정지 프레임 체크
					if (crrFrame == wantStopFrame)
					{
						// wantStopFrame is compared as the 0-based next frame, but stopToFrame
						// subtracts one, so it shows the frame just displayed; -2 means no stop
						// frame is set.
						stopToFrame(wantStopFrame);
						wantStopFrame = -2;
					}

					// 최대 프레임이 다다르면 
					if ( crrFrame == maxFrameNum )
					{
						// Reaching the end with loopCount 0 stops; a positive count uses up one
						// pass; a negative count loops forever.
						if (loopCount == 0)
							stop();
						else if (loopCount > 0)
						{
							loopCount--;
							crrFrame = 0;
						}
						else
						{
							crrFrame = 0;
						}	
					}
				}
			}
			else
			{
				if ( lastChangeTextureTime + frameTime < Time.time )
				{
					// 텍스쳐 오프셋 계산
					crrOffSet.x = crrTiling.x * (crrFrame % rowFrameNum);
					// Reverse play uses the same row and column mapping, walking the frames
					// downward.
					int curColumn = (maxFrameNum - crrFrame - 1) / rowFrameNum;
					crrOffSet.y = crrTiling.y * curColumn;
					
					// 텍스쳐 오프셋 적용
					if(!controlObject)
						return ;
					controlObject.renderer.material.SetTextureOffset("_MainTex", crrOffSet);
					
					// 다음 프레임으로 이동하기 위해 시간 측정
					lastChangeTextureTime = Time.time;
					
					// 이전 프레임
					crrFrame--;
					
					// 정지 프레임 체크
					if (crrFrame == wantStopFrame)
					{
						stopToFrame(wantStopFrame);
						wantStopFrame = -2;
					}
					
					// 첫 프레임을 지나면 
					if ( crrFrame < 0 )
					{
						// After frame 0 the loop wraps to the last frame, maxFrameNum - 1.
						if (loopCount == 0)
							stop();
						else if (loopCount > 0)
						{
							loopCount--;
							crrFrame = maxFrameNum - 1;
						}
						else
						{
							crrFrame = maxFrameNum - 1;
						}	
					}
				}
			}
		}
	}
	
}
/*@}*/
