/*
 * Shows special characters that are unlocked rather than simply bought, using PlayerPrefs keys
 * "100" upward: slot i reads key i + 100, and a 0 there shows "Locked". Update refreshes labels,
 * prices, colours and the highlight each frame. It matches "playerSelected" against i + 100, so
 * these choices share one value with the plain-index characters. SelectChar expects the offset
 * number itself, for example 102, and uses preco[2] as its price.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSpecialManage : MonoBehaviour
{
	private void Start()
	{
		// Writes the same key "0" as ShopManage, marking the first plain-index character owned.
		if (PlayerPrefs.GetInt("0") == 0)
		{
			PlayerPrefs.SetInt("0", 1);
		}
	}

	private void Update()
	{
		for (int i = 0; i < this.button_txt.Length; i++)
		{
			// With 0 the label reads "Locked" or "Bloqueado" instead of a buy prompt.
			if (PlayerPrefs.GetInt((i + 100).ToString()) == 0)
			{
				if (PlayerPrefs.GetInt("LanguageAtual") == 0)
				{
					this.button_txt[i].text = "Locked";
					this.button_txt[i].fontSize = 120;
				}
				else if (PlayerPrefs.GetInt("LanguageAtual") == 1)
				{
					this.button_txt[i].text = "Bloqueado";
					this.button_txt[i].fontSize = 120;
				}
			}
			else if (PlayerPrefs.GetInt("LanguageAtual") == 0)
			{
				this.button_txt[i].text = "Select";
				this.button_txt[i].fontSize = 120;
			}
			else if (PlayerPrefs.GetInt("LanguageAtual") == 1)
			{
				this.button_txt[i].text = "Selecionar";
				this.button_txt[i].fontSize = 120;
			}
		}
		for (int i = 0; i < this.preco_txt.Length; i++)
		{
			this.preco_txt[i].text = this.preco[i].ToString();
		}
		for (int i = 0; i < this.button_txt.Length; i++)
		{
			if (PlayerPrefs.GetInt((i + 100).ToString()) == 0)
			{
				if (this.preco[i] <= ButtonSelectedManage.instance.valorCristalsOriginal)
				{
					this.button_txt[i].color = this.colorTxt2;
				}
				else if (this.preco[i] > ButtonSelectedManage.instance.valorCristalsOriginal)
				{
					this.button_txt[i].color = this.colorTxt1;
				}
			}
			else if (PlayerPrefs.GetInt((i + 100).ToString()) == 1)
			{
				this.button_txt[i].color = this.colorTxt3;
			}
		}
		for (int i = 0; i < this.slotItem.Length; i++)
		{
			// A stored choice of 101 highlights slotItem[1].
			if (PlayerPrefs.GetInt("playerSelected") == i + 100)
			{
				this.slotItem[i].color = this.colorTxt2;
			}
			else
			{
				this.slotItem[i].color = this.colorTxt3;
			}
		}
	}

	public void SelectChar(int numeroButton)
	{
		if (PlayerPrefs.GetInt(numeroButton.ToString()) == 0)
		{
			// numeroButton minus 100 gives the preco index, so values below 100 fall outside the
			// array.
			if (ButtonSelectedManage.instance.valorCristalsOriginal >= this.preco[numeroButton - 100])
			{
				this.click_button_on.Play();
				// This branch only marks ownership and deducts the price. It leaves StatCristals
				// and "playerSelected" untouched, so a further call is needed to select the
				// character.
				PlayerPrefs.SetInt(numeroButton.ToString(), 1);
				PlayerPrefs.Save();
				ButtonSelectedManage.instance.valorCristalsOriginal -= this.preco[numeroButton - 100];
				PlayerPrefs.SetInt("MYCRISTALS", ButtonSelectedManage.instance.valorCristalsOriginal);
				PlayerPrefs.Save();
			}
			else
			{
				this.click_button_off.Play();
			}
		}
		else
		{
			// Owned or unlocked characters are selected by their offset number, such as 103.
			this.click_button.Play();
			PlayerPrefs.SetInt("playerSelected", numeroButton);
			PlayerPrefs.Save();
		}
	}

	[SerializeField]
	private Text myCristalsTxt;

	[SerializeField]
	private Color colorTxt1;

	[SerializeField]
	private Color colorTxt2;

	[SerializeField]
	private Color colorTxt3;

	[SerializeField]
	private Text[] button_txt;

	[SerializeField]
	private int[] preco;

	[SerializeField]
	private Text[] preco_txt;

	[SerializeField]
	private Image[] slotItem;

	[SerializeField]
	private AudioSource click_button;

	[SerializeField]
	private AudioSource click_button_on;

	[SerializeField]
	private AudioSource click_button_off;
}
