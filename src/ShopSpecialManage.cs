using UnityEngine;
using UnityEngine.UI;

public class ShopSpecialManage : MonoBehaviour
{
	private void Start()
	{
		if (PlayerPrefs.GetInt("0") == 0)
		{
			PlayerPrefs.SetInt("0", 1);
		}
	}

	private void Update()
	{
		for (int i = 0; i < this.button_txt.Length; i++)
		{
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
		for (int j = 0; j < this.preco_txt.Length; j++)
		{
			this.preco_txt[j].text = this.preco[j].ToString();
		}
		for (int k = 0; k < this.button_txt.Length; k++)
		{
			if (PlayerPrefs.GetInt((k + 100).ToString()) == 0)
			{
				if (this.preco[k] <= ButtonSelectedManage.instance.valorCristalsOriginal)
				{
					this.button_txt[k].color = this.colorTxt2;
				}
				else if (this.preco[k] > ButtonSelectedManage.instance.valorCristalsOriginal)
				{
					this.button_txt[k].color = this.colorTxt1;
				}
			}
			else if (PlayerPrefs.GetInt((k + 100).ToString()) == 1)
			{
				this.button_txt[k].color = this.colorTxt3;
			}
		}
		for (int l = 0; l < this.slotItem.Length; l++)
		{
			if (PlayerPrefs.GetInt("playerSelected") == l + 100)
			{
				this.slotItem[l].color = this.colorTxt2;
			}
			else
			{
				this.slotItem[l].color = this.colorTxt3;
			}
		}
	}

	public void SelectChar(int numeroButton)
	{
		if (PlayerPrefs.GetInt(numeroButton.ToString()) == 0)
		{
			if (ButtonSelectedManage.instance.valorCristalsOriginal >= this.preco[numeroButton - 100])
			{
				this.click_button_on.Play();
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
