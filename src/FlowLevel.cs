/*
 * Runs one puzzle level. Mouse events on each grid cell start and extend FlowLine paths. Releasing
 * a mouse button or making an invalid step throws away the line being drawn. A DOWN on an
 * unconnected circle starts a line, and ENTER events add cells while drawing is set. When a line
 * completes, the level checks every circle. If all are connected and a LevelDone listener exists,
 * it plays effects, turns off release handling and raises LevelDone(true) after 1.5 seconds.
 * Update redraws each stored line every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using TheKnightsOfUnity.LineRendererPro;
using SelbeRio.GameUtil;
using UnityEngine.Events;
using SelbeRio.Events;
using SelbeRio.Sound;
using SelbeRio.Visual.ParticleSystem;

public class FlowLevel : MonoBehaviour
{
    public FlowCircle[] circles;

    public GridRep grid;

    public LineRendererPro linePrefab;

    public AudioClip goodFX;

    public AudioClip doneLineFX;

    public GameObject effect;

    public event UnityAction<bool> LevelDone;

    private SoundManager sManager;

    private SoundClip goodFXClip;

    private SoundClip doneLineFXClip;

    private FlowLine currentLine;

    public List<FlowLine> lines = new List<FlowLine>();

    public bool _drawing = false;

    public bool drawing
    {
        get
        {
            return _drawing;
        }

        set
        {
            _drawing = value;
        }
    }

    private List<GridPoint> pointsToRender;

    private bool canClick = true;
    // Start is called before the first frame update
    void Start()
    {
        SoundManager.reset();

        sManager = SoundManager.getInstance();
        
        goodFXClip = sManager.addSound(goodFX, "SFX");

        doneLineFXClip = sManager.addSound(doneLineFX, "SFX");

        // Circles are collected from the level's children once, so lineIsComplete only checks the
        // circles present at start.
        circles = gameObject.GetComponentsInChildren<FlowCircle>();
        foreach (GameObject cell in this.grid)
        {
            cell.GetOrAddComponent<MouseEventSystem>().MouseEvent += cellMouseEvent;
        }

        MouseEventProccessor.Instance.captureMouseMouveEvents = true;

    }

    void cellMouseEvent(GameObject go, MouseEventType type)
    {
        FlowCell c = go.GetComponent<FlowCell>();
        if (c == null)
        {
            throw new System.Exception("Could not fetch cell!");
        }
        // A line starts only from a circle whose pair is not yet joined. A DOWN on a line cell or
        // on a finished circle is ignored.
        if (type == MouseEventType.DOWN && !drawing && c.isCircle && !c.child.connectedToSibling) //Start line
        {
            Debug.Log("DOWN");
            this.drawing = true;
            this.currentLine = new FlowLine(this.grid, Instantiate(this.linePrefab), c);
            this.currentLine.CompleteEvent += this.lineIsComplete;
            this.lines.Add(currentLine);
            currentLine.addPoint(this.grid.getPositionOfDirectChild(go));
        }

        else if (type == MouseEventType.ENTER && drawing) //Continue line
        {
            Debug.Log("ENTER");
            // addPoint fails for a non-adjacent cell, a cell holding a line, a circle of another
            // colour or the source circle. GoAway then frees the line cells this line had taken.
            if (!currentLine.addPoint(this.grid.getPositionOfDirectChild(go))) //if this tries to add a wrong point then kill this whole line
            {
                this.lines.Remove(this.currentLine);
                this.currentLine.GoAway();
                this.currentLine = null;
                this.drawing = false;
            }
        }
    }

    void lineIsComplete()
    {
        this.drawing = false;
        sManager.Play(doneLineFXClip);
        foreach (FlowCircle circle in circles)
        {
            if (!circle.connectedToSibling)
            {
                return;
            }
        }
        // With no subscriber, nothing further happens and the level never advances.
        if (LevelDone != null)
        {
            sManager.Play(goodFXClip);
            GameObject instEffect = Instantiate(effect);
            instEffect.transform.position = new Vector3(0, 1, -1);
            // Clearing canClick switches off the release check in Update for the rest of this
            // level's life.
            canClick = false;
            Invoke("nextLvl", 1.5f);
        }
        return;
    }

    void nextLvl()
    {
        LevelDone(true);
    }
    // Update is called once per frame
    void Update()
    {
        foreach (FlowLine line in this.lines)
        {
            line.Render();
        }

        if (canClick)
        {
            // Releasing any of the three buttons cancels an unfinished line. A completed line has
            // already cleared drawing, so it is kept.
            if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2))
            {
                if (drawing)
                {
                    this.lines.Remove(this.currentLine);
                    this.currentLine.GoAway();
                    this.currentLine = null;
                    this.drawing = false; //still hate the fact that i can't use else statements this creatively
                }
            }
        }
        

    }

    public void removeAllLines()
    {
        foreach (FlowLine line in this.lines)
        {
            line.GoAway();
        }
    }
}
