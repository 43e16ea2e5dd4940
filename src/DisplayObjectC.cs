/*
 * The base for display wrappers. It creates a child GameObject under the given parent and keeps
 * position, depth and active state in fields. The base constructor does not call buildShowItem, so
 * each subclass calls it from its own constructor. Fields it needs must be set before that call.
 */
using System;
using UnityEngine;


	public class DisplayObjectC
	{
		public DisplayObjectC(GameObject go)
		{
			this.content = UICreateC.createGameObject(go);
			this._parent = go;
		}

		protected virtual void buildShowItem()
		{
		}

		public string name
		{
			get
			{
				return this.content.name;
			}
			set
			{
				this.content.name = value;
			}
		}

		public GameObject parent
		{
			get
			{
				return this._parent;
			}
		}

		/// <summary>
		/// Only the transform's parent changes. _parent still holds the GameObject passed to the
		/// constructor.
		/// </summary>
		public virtual void setParent(Transform p)
		{
			this.mainContent.transform.parent = p;
		}

		public GameObject mainContent
		{
			get
			{
				return this.content;
			}
		}

		public virtual void setLocation(float posX, float posY)
		{
			this.setLocation(posX, posY, 0f);
		}

		public virtual void setLocation(float posX, float posY, float posZ)
		{
			// The values are stored even when content is null.
			this._posX = posX;
			this._posY = posY;
			this._posZ = posZ;
			if (this.content != null)
			{
				this.content.transform.localPosition = new Vector3(posX, posY, posZ);
			}
		}

		public void setSacle(float sx, float sy)
		{
			if (this.content != null)
			{
				// Z scale is always reset to 1.
				this.content.transform.localScale = new Vector3(sx, sy, 1f);
			}
		}

		public virtual void dispose()
		{
			// The flag lets pending asynchronous load callbacks in subclasses ignore results after
			// the content is destroyed.
			this.isDispose = true;
			UnityEngine.Object.Destroy(this.content);
		}

		public virtual void setEnable(bool value)
		{
			this._isActive = value;
			if (this.content != null)
			{
				this.content.SetActive(value);
			}
		}

		public bool isActive
		{
			get
			{
				return this._isActive;
			}
		}

		public virtual void setDepth(int value)
		{
			this._depth = value;
		}

		public virtual int depth
		{
			get
			{
				return this._depth;
			}
			// The setter goes through the virtual setDepth, so subclasses also update their
			// widgets' depth.
			set
			{
				this.setDepth(value);
			}
		}

		protected GameObject content;

		protected GameObject _parent;

		protected int _depth;

		protected float _posX;

		protected float _posY;

		protected float _posZ;

		protected bool isDispose;

		private bool _isActive = true;
	}
