/*
 * Works out how many cards fit in a grid inside a view port and at what scale to draw them. Init
 * measures the previous-arrow button, the view port and the card prefab, and converts
 * reference-resolution sizes to screen pixels. calculateScale then picks column and row counts,
 * capped at 4 by 3, and one uniform card scale, and stretches the outer padding on whichever axis
 * has room to spare. Columns, Rows, CountElements, FinalScale and the padding properties only hold
 * results after Init has run.
 */
using game.battle.mode;
using game.battle.ui;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.UI
{
public class FlexibleTableController : MonoBehaviour
{
	[HideInInspector]
	public int Columns
	{
		get
		{
			return _numColumns;
		}
	}

	[HideInInspector]
	public int Rows
	{
		get { return _numRows; }
	}

	[HideInInspector]
	public int CountElements
	{
		get { return Columns*Rows; }
	}
    
    [SerializeField] private RectTransform _viewPort;

    int _numColumns;
    int _numRows;

    float _borderPadding = BORDER_PADDING;
    float _outerPaddingX = OUTER_PADDING;
    float _outerPaddingY = OUTER_PADDING;
    float _innerPadding = INNER_PADDING;
    float _arrowWidth = 0;

    float _finalScale;
    float _screenScaleX = 0;
    float _screenScaleY = 0;

    CardDeckBuilderUI _cardBuilderUI;

    const int MAX_COLUMNS = 4;
    const int MAX_ROWS = 3;

    const int BORDER_PADDING = 2;
    const int OUTER_PADDING = 2;
    const int INNER_PADDING = 4;
    const int ARROW_WIDTH = 22;



    public void Init(GameObject cardPrefab, Button prevBtn, Button nextBtn)
    {
        var prevArrowRect = (RectTransform)prevBtn.transform;
        _arrowWidth = prevArrowRect.rect.width;

        var maxSize = canvas.GetComponent<CanvasScaler>().referenceResolution;
        
        // Ratio of the real screen size to the canvas reference resolution. For example, a 1920
        // wide screen with a 960 reference gives 2, which doubles every layout width.
        _screenScaleX = Screen.width / maxSize.x;
        _screenScaleY = Screen.height / maxSize.y;

        var width = _viewPort.rect.width * _screenScaleX;
        var height = _viewPort.rect.height * _screenScaleY;

        _cardBuilderUI = cardPrefab.GetComponent<CardDeckBuilderUI>();

      
        var cardRect = (RectTransform)_cardBuilderUI.transform;
        // The card's x scale is used for both width and height, so a card with unequal x and y
        // scale is measured as if it were scaled uniformly by x.
        var scaleX = cardRect.localScale.x;

        var cardWidth = cardRect.rect.width * scaleX * _screenScaleX;
        var cardHeight = cardRect.rect.height * scaleX * _screenScaleY;

        calculateScale(width, cardWidth, height, cardHeight);

        Debug.LogFormat("Width: {0} Height: {1} Cols {2} Rows {3} Counts {4}", width, height, Columns, Rows, CountElements);
    }

    void calculateScale(float viewPortWidth, float cardWidth, float viewPortHeight, float cardHeight)
    {
        // Width left for cards after taking off one arrow and one border padding on each side, all
        // in screen pixels.
        var outWidth = viewPortWidth - (ArrowWidth * ScaleWidth + borderPadding * ScaleWidth) * 2;
        _numColumns = CalculateCount(outWidth, cardWidth, _screenScaleX);
        if(_numColumns > MAX_COLUMNS)
        {
            _numColumns = MAX_COLUMNS;
        }

        var outHeight = (viewPortHeight) - borderPadding * ScaleHeight * 2;
        _numRows = CalculateCount(outHeight, cardHeight, _screenScaleY);
        if (_numRows > MAX_ROWS)
        {
            _numRows = MAX_ROWS;
        }
        var scaleWidth = calculateScale(outWidth, _numColumns, cardWidth, _screenScaleX, _outerPaddingX);
        var scaleHeight = calculateScale(outHeight, _numRows, cardHeight, _screenScaleY, _outerPaddingY);

        // If scaling cards to fill the width makes the rows taller than the available height,
        // height is the limit: the height scale is used and the spare horizontal room goes into
        // the X outer padding. Otherwise the width scale is used and the spare vertical room goes
        // into the Y outer padding.
        if (scaleWidth * _numRows * cardHeight > outHeight)
        {
            _finalScale = scaleHeight;
            var newPadding = calculatePadding(outWidth, _numColumns, cardWidth, _finalScale, _screenScaleX, _outerPaddingX);
            // calculatePadding returns a multiplier of the current padding, not a size, so the
            // padding is multiplied rather than replaced.
            _outerPaddingX = _outerPaddingX * newPadding;
            return;
        }


        _finalScale = scaleWidth;
        var padding = calculatePadding(outHeight, _numRows, cardHeight, _finalScale, _screenScaleY, _outerPaddingY);
        _outerPaddingY = _outerPaddingY * padding;
    }

    float calculatePadding(float availableSpace, int nums, float cardSize, float scale, float screenScale, float outerPadding)
    {
        // Leftover space after the scaled cards and the gaps between them, divided by the current
        // padding on both sides. For example, 100 px left over with padding 2 and screen scale 1
        // gives 25, which makes the padding 50 on each side.
        return (availableSpace - cardSize * scale * nums - (nums - 1) * innerPadding * screenScale) / (outerPadding * 2 * screenScale);
    }

    float calculateScale(float availableSpace, int nums, float cardSize, float screenScale, float outerPadding)
    {
        return (availableSpace - (nums - 1) * innerPadding * screenScale - outerPadding * 2 * screenScale) / (cardSize * nums);
    }

    int CalculateCount(float availableSpace, float cardSize, float screenScale)
    {
        // n cards need n card widths and n-1 gaps, so adding one gap to the space and dividing by
        // card plus gap gives n. For example, space 300, card 70 and gap 4 give floor(304/74) = 4.
        return Mathf.FloorToInt((availableSpace + innerPadding * screenScale) / (cardSize + innerPadding * screenScale));
    }

    RectTransform _canvas
    {
        get
        {
            return Game.Instance.UICanvas;
        }
    }

    Canvas canvas
    {
        get
        {
            return Game.Instance.Canvas;
        }
    }

    public float innerPadding
    {
        get
        {
            return _innerPadding;
        }

        set
        {
            _innerPadding = value;
        }
    }

    public float FinalScale
    {
        get
        {
            return _finalScale;
        }

        set
        {
            _finalScale = value;
        }
    }

    public float borderPadding
    {
        get
        {
            return _borderPadding;
        }

        set
        {
            _borderPadding = value;
        }
    }

    public float ArrowWidth
    {
        get
        {
            return _arrowWidth;
        }

        set
        {
            _arrowWidth = value;
        }
    }

    public float ScaleWidth
    {
        get
        {
            return _screenScaleX;
        }

        set
        {
            _screenScaleX = value;
        }
    }

    public float ScaleHeight
    {
        get
        {
            return _screenScaleY;
        }

        set
        {
            _screenScaleY = value;
        }
    }

    public float OuterPaddingX
    {
        get
        {
            return _outerPaddingX;
        }

        set
        {
            _outerPaddingX = value;
        }
    }

    public float OuterPaddingY
    {
        get
        {
            return _outerPaddingY;
        }

        set
        {
            _outerPaddingY = value;
        }
    }
}
}
