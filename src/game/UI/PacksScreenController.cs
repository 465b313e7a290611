/*
 * Runs the lobby screen where the player opens card packs and merges card fragments by dragging an
 * item onto a drop area. Two toggles switch between a packs panel, which holds one reusable pack
 * item on a stack, and a fragments panel, which holds a pooled grid of fragment items inside a
 * scroll view. The State property gates input: a drag can start only from Idle, and any other
 * state disables the toggles and fragment scrolling. A successful drop sends an open or merge
 * request through ActionFactory and plays a disappear effect, and both the request callbacks and
 * the effect's completion rebuild the visible list from the player's current counts.
 */
using System.Collections.Generic;
using System.Linq;
using com.quarevex;
using game;
using game.actions;
using game.card;
using game.OpenPacks;
using game.OpenPacks.effects;
using game.scenes;
using game.UI.dialogs;
using game.UI.tooltip;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace game.UI
{
    public sealed class PacksScreenController : ScreenControllerBase<lobby.LobbySceneController>
    {
        [SerializeField] private RectTransform _draggingPanel;
        [SerializeField] private DropAreaController _dropArea;
        [SerializeField] private MoveAndDisappearEffectCommand _dropEffectCommand;

        [Header("Packs Tab")] [SerializeField] private Toggle _packsToggle;
        [SerializeField] private RectTransform _packsPanelTransform;
        [SerializeField] private CardPackDraggableItem _cardPackDraggableItem;
        [SerializeField] private Button _buyPackButton;
        [SerializeField] private CardPacksStackItem _packsStackItem;

        [Header("Fragments Tab")] [SerializeField] private Toggle _fragmentsToggle;
        [SerializeField] private RectTransform _fragmentsPanelTransform;
        [SerializeField] private FragmentCardItem _fragmentItemPrefab;
        [SerializeField] private ScrollRect _fragmentScrollRect;
        [SerializeField] private Vector2 _fragmentsListOffset;
        [SerializeField] private Vector2 _fragmentsPositionOffset;
        [SerializeField] private GameObject _emptyFragmentsPanel;
        [SerializeField] private TooltipController _noFragmentsTooltip;

        /// <summary>
        /// Pool of the fragment items now on screen. RebuildFragmentsList draws items from it
        /// through GetFragmentCardInstance and then replaces it with the newly laid-out list.
        /// </summary>
        private List<FragmentCardItem> _fragmentItemsList = new List<FragmentCardItem>();

        private player.RENVARELPlayer player
        {
            get { return Game.Instance.player; }
        }

        /// <summary>
        /// Column count of the fragments grid. For example, index 5 goes to column 5 % 2 = 1 and
        /// row 5 / 2 = 2.
        /// </summary>
        private const int PACKS_IN_ROW = 2;

        enum ScreenTab
        {
            Packs,
            Fragments
        }

        enum StateType
        {
            Idle,
            DraggingItem,
            PlayDisappearEffect
        }

        private ScreenTab _currentTab;
        private DragItemBase _draggedItem;

        /// <summary>
        /// Backing field only. Assign through State so that toggle and scroll interactivity stay in
        /// step with it.
        /// </summary>
        private StateType _onlyForPropertySettingState;

        /// <summary>
        /// Idle enables both toggles and the fragment ScrollRect. DraggingItem and
        /// PlayDisappearEffect disable all three, so the tab can't change and the list can't scroll
        /// while an item is being dragged or animated.
        /// </summary>
        private StateType State
        {
            get { return _onlyForPropertySettingState; }
            set
            {
                _onlyForPropertySettingState = value;
                var buttonInteractable = State == StateType.Idle;
                _packsToggle.interactable = buttonInteractable;
                _fragmentsToggle.interactable = buttonInteractable;
                SetScrollMoving(buttonInteractable);
            }
        }

        private InfoDialogController _waitDialog;

        private void Start()
        {
            _currentTab = ScreenTab.Packs;
        }

        private void OnEnable()
        {
            // Set on every enable, so a screen that was disabled mid-drag or mid-effect comes back
            // accepting drags.
            State = StateType.Idle;

            _packsToggle.AddListener(OnPacksClicked);
            _fragmentsToggle.AddListener(OnFragmentsClicked);
            _buyPackButton.AddListener(OnBuyPackButtonClick);

            // Only the pack item is wired here. Fragment items are subscribed when they are
            // instantiated and unsubscribed only in DestroyItem, so they stay wired across disable
            // and enable.
            SubscribingItem(_cardPackDraggableItem, true);
            // Every enable shows the packs panel and rebuilds the pack stack, whatever tab was
            // shown before.
            SwitchScreenTab(true);
        }

        private void OnDisable()
        {
            _packsToggle.RemoveListener(OnPacksClicked);
            _fragmentsToggle.RemoveListener(OnFragmentsClicked);
            _buyPackButton.RemoveListener(OnBuyPackButtonClick);

            SubscribingItem(_cardPackDraggableItem, false);
        }

        /// <summary>
        /// Runs when the drop effect finishes. On the fragments tab, the dragged item is taken out
        /// of the pool before the rebuild so it isn't reused, and then destroyed. On the packs tab,
        /// the single pack item is kept: the rebuild re-parents it to the stack, and then its
        /// position (half its height up), scale and top-centre pivot are restored.
        /// </summary>
        private void OnDisappearAnimCompleted()
        {
            if (_currentTab == ScreenTab.Fragments)
            {
                _fragmentItemsList.Remove(_draggedItem as FragmentCardItem);
                OnMergeFragmentsAnimCompleted();
                DestroyItem(_draggedItem);
            }
            else
            {
                OnOpenPackAnimCompleted();

                _draggedItem.transform.localPosition = new Vector2(0, _draggedItem.RectTransform.rect.height/2);
                _draggedItem.transform.localScale = Vector3.one;
                _draggedItem.RectTransform.pivot = new Vector2(0.5f, 1f);
            }

            State = StateType.Idle;
        }

        private void OnOpenPackAnimCompleted()
        {
            RebuildCardPacksList();
        }

        private void OnMergeFragmentsAnimCompleted()
        {
            RebuildFragmentsList();
        }

        /// <summary>
        /// The flag only shows or hides the OK button. The dialog is kept in _waitDialog so the
        /// open-pack callbacks can close it.
        /// </summary>
        private void showWaitDialog(bool isPlayerCanCloseDialog)
        {
            _waitDialog = Game.Instance.UIManager.OpenDialog<InfoDialogController>();
            _waitDialog.setText(string.Empty, I2.Loc.LocalizationManager.GetTranslation("Misc/PROCESSING"));
            _waitDialog.OkButton.gameObject.SetActive(isPlayerCanCloseDialog);
        }

        /// <summary>
        /// Activates one panel and rebuilds only that panel's content. The hidden panel keeps
        /// whatever it showed when last built.
        /// </summary>
        private void SwitchScreenTab(bool isPacksTab)
        {
            _currentTab = isPacksTab ? ScreenTab.Packs : ScreenTab.Fragments;
            _packsPanelTransform.gameObject.SetActive(isPacksTab);
            _fragmentsPanelTransform.gameObject.SetActive(!isPacksTab);

            if (isPacksTab)
                RebuildCardPacksList();
            else
                RebuildFragmentsList();
        }

        public void OnBuyPackButtonClick()
        {
            RENVARELAnalyticsTracker.Instance.ShopTracker("card_packs");
            SceneController.ChangeScreen(Screens.Shop);
        }

        private void SetScrollMoving(bool isCanScroll)
        {
            _fragmentScrollRect.enabled = isCanScroll;
        }


        /// <summary>
        /// Returning false refuses the drag while another drag or effect is running. When a drag is
        /// accepted, the item moves under _draggingPanel and becomes the drop area's target;
        /// _draggedItem keeps it for the end-of-drag and effect handlers.
        /// </summary>
        private bool OnItemBeginDrag(DragItemBase dragItem)
        {
            if (State != StateType.Idle)
                return false;

            State = StateType.DraggingItem;
            _draggedItem = dragItem;
            dragItem.RectTransform.SetParent(_draggingPanel);
            _dropArea.SetTarget(dragItem);

            return true;
        }


        /// <summary>
        /// On a drop inside the area, the request is sent, the pivot is centred and the effect
        /// carries the item to the area centre, with OnDisappearAnimCompleted returning to Idle.
        /// Otherwise the item animates back and the state stays DraggingItem until that animation
        /// ends.
        /// </summary>
        private void OnItemEndDrag(DragItemBase dragItem)
        {
            if (_dropArea.IsDropping)
            {
                _dropArea.SetTarget(null);
                State = StateType.PlayDisappearEffect;
                //отправляем на сервер открыть
                if (_currentTab == ScreenTab.Packs)
                    OpenCardPack();
                else
                    MergeFragments(dragItem);

                dragItem.RectTransform.pivot = Vector2.one * 0.5f;
                _dropEffectCommand.Execute(_draggedItem, _dropArea.GetCenter(), OnDisappearAnimCompleted);
            }
            else
            {
                // The tooltip appears only on the fragments tab, when the pointer is over the area
                // but the item reports that it can't be dropped.
                if (_currentTab == ScreenTab.Fragments && _dropArea.IsPointerInArea && !dragItem.isDropAllowed())
                {
                    _noFragmentsTooltip.Show(3);
                }
                
                // The parent is chosen by item type before the return animation starts: the pack
                // stack for the pack item, the scroll content for fragments.
                var targetParent = GetTargetItemParent(_draggedItem);
                dragItem.MoveToBeginDragPosition(() =>
                {
                    dragItem.RectTransform.SetParent(targetParent);
                    State = StateType.Idle;
                });
            }

            _dropArea.SetTarget(null);
        }

        /// <summary>
        /// Reached only on the fragments tab, where dragged items are FragmentCardItem. The request
        /// merges the fragments that share this item's YoutuberId.
        /// </summary>
        private void MergeFragments(DragItemBase dragItem)
        {
            var fragment = dragItem as FragmentCardItem;
            //мержим фрагменты с тем же youtuberId
            //откроем диалог, если все получилось
            //апдейтим ленту с фрагментами
            int youtuberId = fragment.Model.YoutuberId;
            ActionFactory.mergeFragments.mergeFragments(player, youtuberId, OnMergeFragmentsPerformCompleted);
        }

        /// <summary>
        /// Shows only the first returned card in the merge dialog. The fragment list is rebuilt
        /// here, and again when the drop effect completes.
        /// </summary>
        private void OnMergeFragmentsPerformCompleted(VGVector<RENVARELCard> cards, player.RENVARELPlayer player)
        {
            MergeFragmentsDialogController mergeFragmentsDialogController =
                Game.Instance.UIManager.OpenDialog<MergeFragmentsDialogController>();

            mergeFragmentsDialogController.ShowMergedCard(cards.First(), player);
            RebuildFragmentsList();
        }

        /// <summary>
        /// The count is lowered locally before the request, so the rebuild that follows the effect
        /// already shows one pack fewer. Both callbacks rebuild from whatever count the player
        /// holds at that time.
        /// </summary>
        private void OpenCardPack()
        {
            player.AmountOfCardPacks -= 1;

            // Opens a processing dialog with no OK button; the reply's callbacks close it through
            // _waitDialog.
            showWaitDialog(false);
            ActionFactory.openPackAction.performOpenPack(player, OnOpenCardPackPerformCompleted,OnOpenCardPackPerformFail);
            Game.Instance.onEvent(SoundEventType.OPEN_PACK);
        }

        private void OnOpenCardPackPerformCompleted(VGVector<RENVARELCard> cards, player.RENVARELPlayer player)
        {
            _waitDialog.Close();
            OpenCardPackDialogController openCardPackDialogController =
                Game.Instance.UIManager.OpenDialog<OpenCardPackDialogController>();

            openCardPackDialogController.showNewCards(cards, player);
            RebuildCardPacksList();
        }

        private void OnOpenCardPackPerformFail(player.RENVARELPlayer player)
        {
            _waitDialog.Close();
            RebuildCardPacksList();
        }

        /// <summary>
        /// The stack always shows the count. The pack item is shown only when at least one pack is
        /// left, and it is re-parented under the stack each time so it comes back from
        /// _draggingPanel.
        /// </summary>
        public void RebuildCardPacksList()
        {
            var amountOfCardPacks = player.AmountOfCardPacks;
            _packsStackItem.SetPacksCount(amountOfCardPacks);

            if (amountOfCardPacks > 0)
            {
                _cardPackDraggableItem.RectTransform.SetParent(_packsStackItem.RectTransform);
                _cardPackDraggableItem.gameObject.SetActive(true);
            }
            else
            {
                _cardPackDraggableItem.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Reuses existing items: the pool is trimmed to the fragment count, and then each fragment
        /// takes a pooled or new item placed on a two-column grid. For example, with list offset
        /// (10,-10) and position offset (200,-250), index 3 goes to x = 10 + 1*200 = 210 and y =
        /// -10 + 1*-250 = -260.
        /// </summary>
        public void RebuildFragmentsList()
        {
            var newList = new List<FragmentCardItem>();

            var fragmentsCount = player.GetFragmentsCount();

            _emptyFragmentsPanel.gameObject.SetActive(fragmentsCount == 0);
            
            
            // Trims the pooled items down to the fragment count, destroying the ones taken out.
            if (_fragmentItemsList.Count > fragmentsCount)
            {
                int itemsToRemove = _fragmentItemsList.Count - fragmentsCount;
                for (int i = 0; i < itemsToRemove; i++)
                {
                    // Removes from the front of the pool, so the items kept are the later ones.
                    var item = _fragmentItemsList[0];
                    _fragmentItemsList.Remove(item);
                    DestroyItem(item);
                }
            }

            int index = 0;
            foreach (var fragment in player.GetFragments())
            {
                var fragmentItem = GetFragmentCardInstance();

                var posX = _fragmentsListOffset.x + index % PACKS_IN_ROW * _fragmentsPositionOffset.x;
                var posY = _fragmentsListOffset.y + index / PACKS_IN_ROW * _fragmentsPositionOffset.y;
                fragmentItem.RectTransform.anchoredPosition = new Vector2(posX, posY);

                fragmentItem.SetFragment(fragment);
                newList.Add(fragmentItem);
                index++;
            }

            // The height covers the offset at both ends plus one row per two fragments, rounded
            // up. With 5 fragments, list offset y -10 and position offset y -250: |-20 + 3*-250| =
            // 770.
            float contentHeight = Mathf.Abs(_fragmentsListOffset.y * 2 +
                                            Mathf.Ceil(fragmentsCount / (float) PACKS_IN_ROW) * _fragmentsPositionOffset.y);
            _fragmentScrollRect.content.sizeDelta =
                new Vector3(_fragmentScrollRect.content.sizeDelta.x, contentHeight);
            // The pool becomes the items now in use, in display order.
            _fragmentItemsList = newList;
        }

        /// <summary>
        /// Takes the first pooled item. When the pool is empty, it creates one under the scroll
        /// content and subscribes it to drag events, which happens only for new instances.
        /// </summary>
        private FragmentCardItem GetFragmentCardInstance()
        {
            FragmentCardItem ret = null;
            if (_fragmentItemsList.Count > 0)
            {
                ret = _fragmentItemsList.First();
                _fragmentItemsList.Remove(ret);
            }

            if (ret == null)
            {
                ret = Instantiate(_fragmentItemPrefab, _fragmentScrollRect.content);
                SubscribingItem(ret, true);
            }

            return ret;
        }

        /// <summary>
        /// Each subscribe needs exactly one matching unsubscribe, because adding the handlers twice
        /// would make every drag event run them twice.
        /// </summary>
        private void SubscribingItem(DragItemBase item, bool isSubscribe)
        {
            if (isSubscribe)
            {
                item.BeginDrag += OnItemBeginDrag;
                item.EndDrag += OnItemEndDrag;
            }
            else
            {
                item.BeginDrag -= OnItemBeginDrag;
                item.EndDrag -= OnItemEndDrag;
            }
        }

        /// <summary>
        /// Returns null for any item type other than the two handled here.
        /// </summary>
        private RectTransform GetTargetItemParent(DragItemBase item)
        {
            if (item is CardPackDraggableItem)
                return _packsStackItem.RectTransform;
            else if (item is FragmentCardItem)
                return _fragmentScrollRect.content;
            else
                return null;
        }

        private void DestroyItem(DragItemBase item)
        {
            SubscribingItem(item, false);
            Destroy(item.gameObject);
        }

        /// <summary>
        /// Turning the fragments toggle on passes false, which selects the fragments tab; turning
        /// it off selects packs.
        /// </summary>
        private void OnFragmentsClicked(bool toggleValue)
        {
            SwitchScreenTab(!toggleValue);
        }

        private void OnPacksClicked(bool toggleValue)
        {
            SwitchScreenTab(toggleValue);
        }
    }
}
