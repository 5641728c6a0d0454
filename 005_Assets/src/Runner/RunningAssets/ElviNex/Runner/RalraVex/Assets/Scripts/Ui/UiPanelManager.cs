/*
 * Manages the UI panels under this object. Start finds each named child's BasePanel and indexes it
 * by PANEL id and by concrete type, then shows Ready if retryGame is set or Ranking otherwise.
 * ChangePanel hides the current panel before showing the next. ShowPopup makes a panel visible
 * without changing curPanel. Static access goes through the Singleton registration made in
 * OnEnable and removed in OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using common.log;
using common.util;
using GameDefine;

public class UiPanelManager : MonoBehaviour
{
    private static bool isSetDynamicFont;
    private Transform t;
    private Vector3 pos;
    private int f;
    private Vector3 posBox;
    private Vector3 posCover;
    private Dictionary<UiDefine.PANEL, BasePanel> panels = new Dictionary<UiDefine.PANEL, BasePanel>();
    private Dictionary<System.Type, BasePanel> panelTypes = new Dictionary<System.Type, BasePanel>();
    private UiDefine.PANEL curPanel;
    private float alphaSpeed = 4f;
    private int cntCoroutine;
    private float moveSpeed = 3200f;

    public static bool retryGame;

    public static Logger log = LogManager.GetLogger(typeof(UiPanelManager));

    private void Start()
    {
        // Restores normal time scale whenever this scene starts.
        Time.timeScale = 1f;
        UiDefine.PANEL[] allPanels = Enum.GetValues(typeof(UiDefine.PANEL)) as UiDefine.PANEL[];
        this.t = base.transform;
        this.panels[UiDefine.PANEL.Currency] = this.FindPanel("CurrencyPanel");
        this.panels[UiDefine.PANEL.Ranking] = this.FindPanel("RankingPanel");
        this.panels[UiDefine.PANEL.Ready] = this.FindPanel("ReadyPanel");
        this.panels[UiDefine.PANEL.LoadGameLevel] = this.FindPanel("LoadGameLevel");
        this.panels[UiDefine.PANEL.CharStorePopup] = this.FindPanel("StorePopup");
        this.panels[UiDefine.PANEL.Message] = this.FindPanel("MessagePanel");
        this.panels[UiDefine.PANEL.ChargePopup] = this.FindPanel("ChargePopup");
        this.panels[UiDefine.PANEL.AlertGoldPopup] = this.FindPanel("AlertGoldPopup");
        this.panels[UiDefine.PANEL.AlertRubyPopup] = this.FindPanel("AlertRubyPopup");
        this.panels[UiDefine.PANEL.MessageBoxPopup] = this.FindPanel("MessageBoxPopup");
        if (retryGame)
        {
            this.ChangePanel(UiDefine.PANEL.Ready);
        }
        else
        {
            this.ChangePanel(UiDefine.PANEL.Ranking);
        }
    }

    private void OnEnable()
    {
        Singleton<UiPanelManager>.OnEnable(this);
    }

    private void OnDisable()
    {
        Singleton<UiPanelManager>.OnDisable(this);
    }

    public static UiPanelManager Instance
    {
        get
        {
            return Singleton<UiPanelManager>.Instance;
        }
    }

    public static T GetPanel<T>(UiDefine.PANEL i) where T : BasePanel
    {
        // An id that Start did not register throws KeyNotFoundException. A panel of another type
        // yields null.
        return Instance.panels[i] as T;
    }

    public static T GetPanel<T>() where T : BasePanel
    {
        // Returns null instead of throwing when the manager or type is missing. Only the exact
        // concrete type matches.
        if (UiPanelManager.Instance != null && UiPanelManager.Instance.panelTypes != null)
        {
            BasePanel panel;
            if (UiPanelManager.Instance.panelTypes.TryGetValue(typeof(T), out panel))
            {
                return (panel as T);
            }
            return default(T);
        }
        return default(T);
    }

    private BasePanel FindPanel(string name)
    {
        // A missing child makes FindChild return null, and the chained call then fails. If two
        // panels share a type, the later one wins in panelTypes.
        BasePanel component = t.FindChild(name).GetComponent<BasePanel>();
        this.panelTypes[component.GetType()] = component;
        return component;
    }

    public void ChangePanel(UiDefine.PANEL next)
    {
        if (this.curPanel != next)
        {
            // The enum's default value stands for no panel yet, so the first change only shows the
            // new panel. Asking for the panel already shown does nothing.
            if (this.curPanel != default(UiDefine.PANEL))
            {
                this.panels[this.curPanel].HidePanel();
            }
            this.panels[next].ShowPanel();
            this.curPanel = next;
        }
    }

    public static void ShowPopup(UiDefine.PANEL p)
    {
        Instance.panels[p].SetVisible(true, false);
    }

    public static void ShowBriefMessage(string format, params object[] param)
    {
        // The same formatted text is shown, written to the log, and followed by a sound.
        UiPanelManager.GetPanel<MessagePanel>().ShowMessage(string.Format(format, param));
        log.Info(string.Format(format, param), new object[0]);
        SoundResManager.Instance.Play(GameSound.ui_get_b);
    }
}
