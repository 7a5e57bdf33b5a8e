-- Game tables (MariaDB/MySQL, utf8mb4). Safe to load more than once.
SET NAMES utf8mb4;

CREATE TABLE IF NOT EXISTS player (
  `用户名`            VARCHAR(64)  NOT NULL PRIMARY KEY,
  `最高分`            INT          NOT NULL DEFAULT 0,
  `解锁状态`          INT          NOT NULL DEFAULT 0,
  `昵称`              VARCHAR(64),
  `性别`              VARCHAR(16),
  `头像地址`          VARCHAR(255),
  `玩出最高分用时/S`  INT          NOT NULL DEFAULT 0,
  `累计游戏时间/S`    INT          NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

-- Read with ORDER BY 解锁价格: row 0 holds the ad texts, row 1 the ad URLs.
-- 广告选择 = k picks column index k+2 (k=1 -> 广告1).
CREATE TABLE IF NOT EXISTS shop (
  `解锁价格`    INT          NOT NULL,
  `活动内容`    VARCHAR(255),
  `广告选择`    INT          NOT NULL DEFAULT 1,
  `广告1`       VARCHAR(255),
  `广告2`       VARCHAR(255),
  `广告3`       VARCHAR(255),
  `广告4`       VARCHAR(255),
  `广告5`       VARCHAR(255),
  `云端版本号`  INT          NOT NULL DEFAULT 1,
  `更新内容`    VARCHAR(255)
) DEFAULT CHARSET = utf8mb4;

INSERT INTO shop
SELECT * FROM (
  SELECT 6 AS p, '限时活动：解锁全部内容' AS a, 1 AS k, '广告文字一' AS g1, '广告文字二' AS g2,
         '广告文字三' AS g3, '广告文字四' AS g4, '广告文字五' AS g5, 1 AS v, '更新内容' AS u
  UNION ALL
  SELECT 7, '限时活动：解锁全部内容', 1, 'https://example.com/ad1', 'https://example.com/ad2',
         'https://example.com/ad3', 'https://example.com/ad4', 'https://example.com/ad5', 1, '更新内容'
) AS seed
WHERE NOT EXISTS (SELECT 1 FROM shop);
