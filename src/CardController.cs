/*
 * MonoBehaviour that, when init is called, copies a Card's serial number and type into its own
 * fields so they can be read back through the two properties. It also sets up its name label.
 */
using UnityEngine;
using UnityEngine.UI;
using game.card;
using game.deckBuilder.itemView;

public class CardController : MonoBehaviour
{
    [SerializeField] private Text _cardName;
    private long _cardSerialNumber;
    private int _cardType;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void init(Card card)
    {
        _cardSerialNumber = card.SerialNumber;
        _cardType = card.Type;

        // The label always shows the fixed text "New Card" at size 18, whatever card is passed in.
        _cardName.text = "New Card";
        _cardName.fontSize = 18;
    }

    public long CardSerialNumber
    {
        get { return _cardSerialNumber; }
        set { _cardSerialNumber = value; }
    }

    public int CardType
    {
        get { return _cardType; }
        set { _cardType = value; }
    }
}
