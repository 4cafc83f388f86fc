/*
 * Switches between a login page and a registration page by toggling their GameObjects. Enabling
 * hides the login page, and OnCloseLogin destroys the whole object.
 */
using System;
using UnityEngine;
public class LoginInputUI : MonoBehaviour
{
	public GameObject m_LoginPage;

	public GameObject m_RegPage;

	private void OnEnable()
	{
		this.m_LoginPage.SetActive(false);
	}

	public void ShowRegPage()
	{
		this.m_LoginPage.SetActive(false);
		this.m_RegPage.SetActive(true);
	}

	public void CloseRegPage()
	{
		this.m_LoginPage.SetActive(true);
		this.m_RegPage.SetActive(false);
	}

	private void OnCloseLogin()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
