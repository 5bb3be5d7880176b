using System.Collections;
using System.Windows.Forms;
using EvneRia.Controls;
using System.Collections.Generic;

namespace UndoRedoSimpleCalcs
{
	/// <summary>
	/// Holds the document state that is passed to an undo or redo operation.
	/// </summary>
	class ObjectState
	{
        // This is the operand sent to the undoRedo event... 
        public ArrayList items;
	}

	//**************************************
	//  The abstract command class.
	//
	abstract class Command
	{
		/// <summary>
		/// Index in the history; it is assigned by the manager when the command is added and the
		/// command is found by it later.
		/// </summary>
		public int m_nLevelID; // Contains the Level(0-n)

		public abstract void Execute();
		public abstract void UnExecute();
        // Store previous and new object conditions
        public ObjectState m_oOldObjectState = new ObjectState();
        public ObjectState m_oNewObjectState = new ObjectState();
	}
	
	//*****************************
	//  This command restores the stored document state
	//  on the drawing area
	//
	class DocumentStateCommand:Command
	{
		/// <summary>
		/// Holds two document snapshots; Execute applies the newer one and UnExecute the older one
		/// to the registered DrawArea.
		/// </summary>
		Calculator calculator = new Calculator();
        public DocumentStateCommand()
		{
		}
		public override void Execute()
		{
            ((DrawArea)UndoRedoManager.GetInstance().formInstance).SetRedoUndoDocument(m_oNewObjectState.items);
		}

		public override void UnExecute()
		{
            ((DrawArea)UndoRedoManager.GetInstance().formInstance).SetRedoUndoDocument(m_oOldObjectState.items);
		}
	}

	//*****************************
	//  This class performs the original action.
	//
	class Calculator
	{
        public ArrayList Operation(ArrayList items)
        {


            return items;
        }
	}

    //*****************************
	//  This is the singleton class that keeps track of the
	//  undo and redo stacks
	//*****************************
	class UndoRedoManager
	{
		Calculator calculator = new Calculator();

		//This is the main undoStack list. This is the only
		//way to access any activity .. 
		ArrayList commands = new ArrayList();

		//The ID associated with each level. This is initialized to -1
		//and increments from there on 
		int m_nCurrentLevelID = -1; // This will be returned as the new LevelID for a new command
		                            // This pointer always points to the stack Top

		// Current Selection. This keeps traack of the level we are at..
		int m_nCurrent = 0;
        
		/// <summary>
		/// Redo is reported as available only after at least one undo.
		/// </summary>
		bool m_bRedoEnabled = false;

		
        	
		//object of this class
		static UndoRedoManager instance = null;
		public System.Windows.Forms.UserControl formInstance = null;

		// Constructor
		UndoRedoManager()
		{}

		//Initialize this class. this must be called
		//at the start of the main form
		public void Init()
		{
			// Clears the whole history; level numbering restarts at 0.
			commands = new ArrayList();
			m_nCurrentLevelID = -1;
			m_nCurrent = 0;
			m_bRedoEnabled = false;			
		}

		/// <summary>
		/// formInstance must be a DrawArea before any undo or redo runs, or the cast in the
		/// commands throws.
		/// </summary>
		public void SetForm(ref System.Windows.Forms.UserControl form)
		{
			formInstance = form;
		}

		public bool ExecuteUndo()
		{
			m_bRedoEnabled = true;

			if(m_nCurrent >= 0) 
			{
				// m_nCurrent is decremented before lookup, so it can fall to -1; no command has
				// that level, and nothing is restored.
				Command command = GetCommandWithLevelID(--m_nCurrent);
				if( command != null)
				{

					command.UnExecute(); 
				
				}
			}
			
			return true;
		}
		
		public bool ExecuteRedo()
		{			
			if(m_nCurrent <= commands.Count -1) 
			{
				// Redoes the command at the current level and then advances; for example, with
				// levels 0–2 and current 1, level 1 is re-applied and current becomes 2.
				Command command = GetCommandWithLevelID(m_nCurrent++);
				if( command != null)
				{
				   command.Execute();
				}
			}
			
			return true;
		}
		/// <summary>
		/// Linear search by level id; returns null when no command has that level.
		/// </summary>
		private Command GetCommandWithLevelID(int level)
		{
           
			IEnumerator enumerator = commands.GetEnumerator();
				
			while(enumerator.MoveNext())
		    {
				if(((Command)enumerator.Current).m_nLevelID == level)
					return (Command)enumerator.Current;
			}
			return null;
		}

		// We cannnot instantiate this class from outside
		// so we have to use this static pointer to instantiate
		//this object
		public static UndoRedoManager GetInstance()
		{
			if(instance == null)
			{
				instance = new UndoRedoManager();
			}
			return instance;
		}
		// Returns whether Undo (true) or Redo (false) is currently available
		public bool GetStackState(bool bForUndo)
		{
			if(bForUndo)
			{
				if(m_nCurrent == 0) 
				{
					return false;
				}
				else
				{ 
					return true;
				}
			}
			else
			{
				// Redo is available while the current position has not passed the newest level.
				if(m_bRedoEnabled && m_nCurrent <= m_nCurrentLevelID) 
				{
					return true;
				}
                else
				{
					return false;
				}
			}
		}
		/// <summary>
		/// New commands are appended after the current position; the undone commands past it are
		/// dropped first, so the levels go on from the current one after an undo.
		/// </summary>
		public void AddCommandToUndoRedoStack(Command command)
		{
			commands.RemoveRange(m_nCurrent, commands.Count - m_nCurrent);
			m_nCurrentLevelID = m_nCurrent - 1;
			++m_nCurrentLevelID;
			
            //Set the current command Level id to latest
			command.m_nLevelID = m_nCurrentLevelID;


			commands.Add(command);

            //m_nCurrentLevelID points to the top of the undo stack e.g.
            // Initially when commands list is empty, the m_nCurrentLevelID is -1
            // after 1st command it becomes 0 - ArrayList is again 0 
			//incrementing m_nCurrent
            // after 2nd command it is 1 and so forth
            m_nCurrent++;
		}
	} // class
}
