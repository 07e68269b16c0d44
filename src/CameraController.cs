/*
 * An orthographic touch camera that pans with one or more fingers, pinch-zooms with two, and is
 * clamped to the level rectangle given by GameProcessManager's anchors. Start picks the minimum
 * zoom from the screen diagonal in inches and lowers MaximumSize so the view fits inside the
 * level. Each Update turns touch movement into a target position _newpos, eases the camera a fifth
 * of the way toward it, then clamps the camera inside the borders. Other scripts pause and resume
 * input through the Set methods or the static pair.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Magenta;

public class CameraController : MonoBehaviour {

	/// <summary>
	/// Set in Awake so the static enable and disable methods can reach a camera; it holds the last
	/// instance whose Awake ran.
	/// </summary>
	private static CameraController StaticCamera;

	public Canvas Canvas;

	public float MinimumSizePhone = 3.75f;
	public float MinimumSizeTablet = 7.68f;
	/// <summary>
	/// Screen diagonal in inches at or below which the phone minimum size is used.
	/// </summary>
	public double DiagonalBorder = 6.5;
	public float MaximumSize = 10.0f;
	public float OrthoZoomSpeed = 0.5f;
	public float Threshold = 0.015f;

	private Vector3 _dragOrigin;
	private Vector3 _newpos;
	private bool _isZooming;
	/// <summary>
	/// Touch count from the previous Update; a drop in count re-anchors the drag origin.
	/// </summary>
	private int _prevTounchCount;

	public bool _isDragging = false;
	public bool _isMenuPressed = false;
	private bool _isDronPlacing = false;
	private bool _draggable = true;
	private Vector2 _touchCentre;
	private Vector3 _currentPos;
	private Vector3 _delta;
	private float _aspect;
	private float _height;
	private float _width;
	private bool _outOfBorder;
	private Vector3 _firstPos = Vector3.zero;
	private float _minimumSize;
	private float _top { get { return GameProcessManager.TopAnchor.y; } }
	private float _bottom { get { return GameProcessManager.BottomAnchor.y; } }
	private float _left { get { return GameProcessManager.LeftAnchor.x; } }
	private float _right { get { return GameProcessManager.RightAnchor.x; } }
	private Camera _camera;

	// Use this for initialization
	void Awake () {
		StaticCamera = this;
	}

	void Start() {
		_camera = GetComponent<Camera>();
		_newpos = _camera.transform.position;

		_aspect = (float)Screen.width / Screen.height;
		_height = _camera.orthographicSize;
		_width = _aspect * _height;

		float widthInches = Screen.width / Screen.dpi;
		float heightInches = Screen.height / Screen.dpi;
		double diagonal = Math.Sqrt(widthInches * widthInches + heightInches * heightInches);
		// A 1920x1080 screen at 320 dpi is 6 by 3.375 inches, a diagonal of about 6.88, which is
		// above 6.5 and so selects the tablet minimum.
		_minimumSize = diagonal <= DiagonalBorder ? MinimumSizePhone : MinimumSizeTablet;

		float h_diff = _right - _left;
		float v_diff = _top - _bottom;
		// Orthographic size is half the view height and the half-width is size times width/height,
		// so fitting the level width needs h_diff/2 scaled by height/width; the smaller fit keeps
		// both axes inside the level.
		var sizeByHeight = Math.Min(v_diff / 2.0f, MaximumSize);
		var sizeByWidth = Math.Min((float)Screen.height / Screen.width * h_diff / 2, MaximumSize);
		MaximumSize = Math.Min(sizeByWidth, sizeByHeight);

		if (_camera.orthographicSize > MaximumSize) {
			_camera.orthographicSize = MaximumSize;
		}

		_height = _camera.orthographicSize;
		_width = _aspect * _height;
	}

	void Update() {
		// During a tutorial the whole Update is skipped, including easing and border clamping.
		if (TutorialController.IsActive) {
			return;
		}
		if (_draggable && !_isDronPlacing) {
			if (Input.touchCount == 0) {
				_isZooming = false;
				_isDragging = false;
			}
			if (Input.touchCount > 0) {
				// After a pinch, a single remaining finger does not pan, because _isZooming resets
				// only when every finger lifts.
				if (!(_isZooming && Input.touchCount == 1)) {
					_touchCentre = Vector2.zero;
					bool started = false;
					foreach (var t in Input.touches) {
						_touchCentre += t.position;
						if (t.phase == TouchPhase.Began) {
							started = true;
						}
					}
					_touchCentre /= Input.touchCount;
					// Re-anchoring when a finger lands or lifts keeps the jump in the touch
					// centroid from being read as a pan.
					if (started || Input.touchCount < _prevTounchCount) {
						_dragOrigin = _camera.ScreenToViewportPoint (_touchCentre);
					}
					var currentSize = _camera.orthographicSize;

					_currentPos = _camera.ScreenToViewportPoint (_touchCentre);
					// _firstPos is taken only on single-finger starts, and panning begins once the
					// centre moves Threshold viewport units away from it.
					if (started && Input.touchCount == 1) {
						_firstPos = _currentPos;
					}
					if (!_isDragging) {
						if ((_firstPos - _currentPos).magnitude >= Threshold) {
							_isDragging = true;
						}
					}
					if (_isDragging) {
						_delta = _currentPos - _dragOrigin;
						_newpos = _camera.transform.position;
						// Viewport deltas run 0 to 1 across the screen; with size 5, dragging up
						// by 0.1 of the screen height moves the target 0.1 × 5 × 10 = 5 units
						// down.
						var coef = currentSize * _camera.pixelWidth / _camera.pixelHeight;
						_newpos.y -= _delta.y * currentSize * 10;
						_newpos.x -= _delta.x * coef * 10;
						// Moving the origin to the current point makes each frame apply only its
						// own movement.
						_dragOrigin = _currentPos;
					}
				}
			}

			if (Input.touchCount == 2) {
				_isZooming = true;
				var touchZero = Input.GetTouch (0);
				var touchOne = Input.GetTouch (1);

				var touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				var touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

				var prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
				var touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

				// Positive when the fingers move together, which grows orthographicSize and zooms
				// out, within the range from _minimumSize to MaximumSize.
				var deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

				_camera.orthographicSize += deltaMagnitudeDiff * OrthoZoomSpeed;
				_camera.orthographicSize = Mathf.Max (_camera.orthographicSize, _minimumSize);
				_camera.orthographicSize = Mathf.Min (_camera.orthographicSize, MaximumSize);
			}
			_prevTounchCount = Input.touchCount;
		}
		// Runs even while input is disabled, so the camera still eases to _newpos and stays inside
		// the borders.
		_camera.transform.position = Vector3.Lerp (_camera.transform.position, _newpos, 0.2f);
		var cameraPos = _camera.transform.position;

		//Borders
		_outOfBorder = false;
		_height = _camera.orthographicSize;
		_width = _aspect * _height;
		// Each edge of the view, position plus or minus the half size, is pushed back inside its
		// anchor.
		if (_camera.transform.position.x - _width < _left) {
			cameraPos.x = _left + _width;
			_outOfBorder = true;
		}
		if (_camera.transform.position.x + _width > _right) {
			cameraPos.x = _right - _width;
			_outOfBorder = true;
		}
		if (_camera.transform.position.y + _height > _top) {
			cameraPos.y = _top - _height;
			_outOfBorder = true;
		}
		if (_camera.transform.position.y - _height < _bottom) {
			cameraPos.y = _bottom + _height;
			_outOfBorder = true;
		}
		_camera.transform.position = cameraPos;
		// Copying the clamped position into _newpos stops the next Lerp from pulling the camera
		// back past the border.
		if (_outOfBorder) {
			_newpos = cameraPos;
		}
	}

	/// <summary>
	/// These setters also re-anchor the drag origin to the first touch, so a touch already in
	/// progress resumes panning from its present point.
	/// </summary>
	public void SetDraggableOn() {
		_draggable = true;
		if (Input.touchCount > 0) {
			_dragOrigin = _camera.ScreenToViewportPoint (Input.GetTouch (0).position);
		}
	}

	public void OnPressed() {
		UIRootCloudController.JustHidden = false;
	}

	public void SetDraggableOff() {
		_draggable = false;
		_isZooming = false;
		_isDragging = false;
		if (Input.touchCount > 0) {
			_dragOrigin = _camera.ScreenToViewportPoint (Input.GetTouch (0).position);
		}
	}

	public void SetDronDragOn() {
		_isDronPlacing = true;
		if (Input.touchCount > 0) {
			_dragOrigin = _camera.ScreenToViewportPoint (Input.GetTouch (0).position);
		}
	}

	public void SetDronDragOff() {
		_isDronPlacing = false;
		if (Input.touchCount > 0) {
			_dragOrigin = _camera.ScreenToViewportPoint (Input.GetTouch (0).position);
		}
	}

	public void SetMenuPressedOn() {
		_isMenuPressed = true;
	}

	public void SetMenuPressedOff() {
		_isMenuPressed = false;
	}

	public void DisableInput() {
		SetMenuPressedOn ();
		SetDraggableOff ();
	}

	public void EnableInput() {
		SetMenuPressedOff ();
		SetDraggableOn ();
	}

	/// <summary>
	/// The static versions act through StaticCamera and do nothing before any camera has woken.
	/// </summary>
	public static void StaticDisableInput() {
		if (StaticCamera == null) {
			return;
		}
		StaticCamera.SetMenuPressedOn ();
		StaticCamera.SetDraggableOff ();
	}

	public static void StaticEnableInput() {
		if (StaticCamera == null) {
			return;
		}
		StaticCamera.SetMenuPressedOff ();
		StaticCamera.SetDraggableOn ();
	}
}
