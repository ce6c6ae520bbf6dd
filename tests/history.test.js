const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { spawn } = require('node:child_process');
const { chromium } = require('playwright-core');

const site = 'http://127.0.0.1:8080/';
let server, browser, page;
const label = () => page.textContent('#mResultTimeLabel');
const state = () => Object.fromEntries(new URLSearchParams(new URL(page.url()).hash.slice(1)));
const showsLabel = text => page.waitForFunction(t => mResultTimeLabel.textContent == t, text);
const showsRow = name => page.waitForSelector('text=' + name);
const toPage = number => page.click(`#GridView1 a:text-is("${number}")`);

before(async () => {
  server = spawn('make', ['run'], { detached: true, stdio: 'ignore' });
  while (!(await fetch(site + 'Default.aspx').then(r => r.ok, () => false)))
    await new Promise(r => setTimeout(r, 500));
  browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--no-sandbox'] });
});
after(async () => { await browser.close(); process.kill(-server.pid); });

async function open(name) {
  page = await browser.newPage();
  await page.goto(site + name);
}

async function getTime() {
  await page.waitForTimeout(1000);
  const old = await label();
  await page.click('#mGetTimeButton');
  await page.waitForFunction(t => mResultTimeLabel.textContent != t, old);
  return label();
}

test('Get time', async () => {
  await open('Default.aspx');
  const time = await getTime();
  assert.match(time, /\d:\d\d:\d\d/);
  assert.deepEqual(state(), { historyTime: time });
  assert.match(await page.title(), /^\d\d?$/);
});

test('paging', async () => {
  await open('Default.aspx');
  await toPage(2);
  await showsRow('TestName10');
  assert.deepEqual(state(), { gridviewResult: '1' });
});

test('Back and Forward', async () => {
  await open('Default.aspx');
  const first = await getTime();
  await toPage(2);
  await showsRow('TestName10');
  const second = await getTime();
  await toPage(1);
  await showsRow('TestName0');
  await page.goBack();
  await page.goBack();
  await showsLabel(first);
  await showsRow('TestName10');
  await page.goForward();
  await showsLabel(second);
});

test('Navigate: markup stays text; a missing or empty key leaves its control', async () => {
  await open('Default.aspx');
  await page.evaluate(() => location.hash = 'historyTime=%3Cb%3Ex%3C%2Fb%3E');
  await showsLabel('<b>x</b>');
  await page.evaluate(() => location.hash = 'historyTime=&gridviewResult=1');
  await showsRow('TestName10');
  assert.equal(await label(), '<b>x</b>');
});

test('client page: Get time, Back and Forward', async () => {
  await open('ClientSideAjaxHistory.aspx');
  const first = await getTime(), second = await getTime();
  await page.goBack();
  await showsLabel(first);
  await page.goForward();
  await showsLabel(second);
});
